// Stand-in for the engine's assets and built-in components that the scripts touch: they hold
// their values, and sound is a line in the log. Nothing is rendered, played or simulated.
using System;

namespace UnityEngine {

	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class Sprite : Object {
		public Sprite (string name) {
			this.name = name;
		}
	}

	public class Material : Object {
		public Material (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) {
			Engine.Write ("sound: " + clip.name);
		}

		public void PlayOneShot (AudioClip clip, float volumeScale) {
			PlayOneShot (clip);
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class BoxCollider : Collider {
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
	}

	public class MeshRenderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class CanvasGroup : Component {
		public float alpha = 1;
	}

	public class HideInInspector : Attribute {
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Sprite sprite;
	}

	public class Button : Component {
		public Image image {
			get { return GetComponent<Image> (); }
		}
	}
}

// The scripts import the namespace; nothing in it is called.
namespace UnityEngine.SceneManagement {
}
