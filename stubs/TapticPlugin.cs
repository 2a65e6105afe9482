// Stand-in for the haptics plugin: the scripts import its namespace and call nothing in it.
namespace TapticPlugin {
}
