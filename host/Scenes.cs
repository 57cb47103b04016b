/*
 * Builds each scene's objects in code: Build picks the builder by scene name and returns false for
 * a name it does not know. Each small helper makes a named child object, adds one widget or
 * component and sets one value on it. It returns the result, which the caller wires into script
 * fields.
 */
using System.Linq;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Builds in code the objects each scene holds: just the components, names, tags and wiring
	/// that the scripts look up or read, with blank placeholder art (named textures, no pixels).
	/// </summary>
	public static partial class Scenes
	{
		public const string Splash = "splash", Game = "templeRun", Inventory = "inventory";

		public static bool Build(string name)
		{
			switch (name)
			{
				case Splash: BuildSplash(); return true;
				case Game: BuildGame(); return true;
				case Inventory: BuildInventory(); return true;
			}
			return false;
		}

		/// <summary>
		/// The parent is set before localPosition, so the given position ends up relative to the
		/// parent; with no parent it is the world position.
		/// </summary>
		internal static GameObject Obj(string name, GameObject parent = null, string tag = null, Vector3? at = null)
		{
			var go = new GameObject(name);
			if (parent != null) go.transform.parent = parent.transform;
			if (tag != null) go.tag = tag;
			if (at.HasValue) go.transform.localPosition = at.Value;
			return go;
		}

		internal static T Add<T>(GameObject go) where T : Component, new() => go.AddComponent<T>();

		internal static UILabel Label(string name, GameObject parent, string text = "")
		{
			UILabel l = Add<UILabel>(Obj(name, parent));
			l.text = text;
			return l;
		}

		internal static T Sprite<T>(string name, GameObject parent, string sprite) where T : UISprite, new()
		{
			T s = Add<T>(Obj(name, parent));
			s.spriteName = sprite;
			return s;
		}

		/// <summary>A button with its "Background" sliced sprite, as the scripts look it up.</summary>
		internal static GameObject Button(string name, GameObject parent, string sprite = "button")
		{
			GameObject b = Obj(name, parent);
			Sprite<UISlicedSprite>("Background", b, sprite);
			return b;
		}

		internal static UISlider Slider(string name, GameObject parent, float value = 0f)
		{
			UISlider s = Add<UISlider>(Obj(name, parent));
			s.sliderValue = value;
			return s;
		}

		/// <summary>
		/// The names are built from the prefix, so Textures("splash", 2) gives splash_0 and
		/// splash_1.
		/// </summary>
		internal static Texture2D[] Textures(string prefix, int n) => Enumerable.Range(0, n).Select(i => new Texture2D(prefix + "_" + i)).ToArray();

		internal static GameObject Hidden(GameObject go)
		{
			// Recursive, so the whole subtree is turned off; it returns the object so callers can
			// use it inline, as in Select.
			go.SetActiveRecursively(false);
			return go;
		}

		static void BuildSplash()
		{
			GameObject splash = Obj("Splash");
			GameObject texture = Obj("SplashTexture", Obj("UI Root"));
			Add<UITexture>(texture);
			SplashScript script = Add<SplashScript>(splash);
			script.splashGo = texture;
			script.tex = Textures("splash", 2);
		}

		static void BuildInventory()
		{
			InvDatabase db = Add<InvDatabase>(Obj("ItemDatabase"));
			string[] names = { "Sword", "Axe", "Round Shield", "Leather Armor", "Iron Boots" };
			// Parallel to names by index. Item i gets levels 1+i to 10+i, so the Sword is 1 to 10
			// and the Iron Boots 5 to 14.
			InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Boots };
			for (int i = 0; i < names.Length; i++)
				db.items.Add(new InvBaseItem { id = i, name = names[i], slot = slots[i], minItemLevel = 1 + i, maxItemLevel = 10 + i });

			GameObject figure = Obj("Character");
			InvEquipment equipment = Add<InvEquipment>(figure);
			// The ids in the database run 0 to 4, so 42 matches none of them.
			Add<EquipItems>(figure).itemIDs = new[] { 0, 2, 3, 42 };

			GameObject ui = Obj("UI Root");
			Add<EquipRandomItem>(Obj("EquipRandomButton", ui)).equipment = equipment;
			// One slot for each Slot value except None, named like WeaponSlot, each with its own
			// label child.
			foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Boots })
			{
				GameObject s = Obj(slot + "Slot", ui);
				UIEquipmentSlot es = Add<UIEquipmentSlot>(s);
				es.equipment = equipment;
				es.slot = slot;
				es.label = Label("Label", s);
			}
		}
	}
}
