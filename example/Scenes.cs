// The game's scenes, built in code as their scene files would hold them, with the components
// wired as the inspector would. Art is blank: an atlas is a list of sprite names with sizes.
using System.Collections.Generic;
using UnityEngine;
using ObveZa.Basic;
using ObveZa.MonoBehaviour.Application;
using ObveZa.MonoBehaviour.Profiler;
using ObveZa.Scene.EndlessMain;
using ObveZa.Scene.EndlessRanking;
using ObveZa.Scene.Main;
using ObveZa.Scene.Title;
using GameObject = UnityEngine.GameObject;

namespace ObveZa.Example
{
	/// <summary>
	/// Each scene is a method registered with Engine under a name that SceneManager.Load reaches
	/// through scene.ToString(), so the registered names must match the SceneManager.Scene members.
	/// </summary>
	public static class Scenes
	{
		public const int ScreenWidth = 640, ScreenHeight = 1136;

		// A new start of the game in the Title scene.
		public static void Start()
		{
			Engine.Reset();
			// The scenes are registered before the first Load so that Title can be built.
			Engine.RegisterScene("Title", Title);
			Engine.RegisterScene("EndlessMain", EndlessMain);
			Engine.RegisterScene("EndlessRanking", EndlessRanking);
			Engine.SetScreen(ScreenWidth, ScreenHeight);
			SceneManager.Load(SceneManager.Scene.Title);
		}

		/// <summary>
		/// The parent is set before localPosition, so x and y are relative to the parent. For
		/// example, the Score label at (0, 200) under Center sits 200 above Center.
		/// </summary>
		static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, bool active = true)
		{
			GameObject go = new GameObject(name);
			if(parent != null) go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3(x, y, 0);
			go.SetActive(active);
			return go;
		}

		/// <summary>
		/// MakePixelPerfect runs after the atlas and name are set, so the object's scale becomes
		/// the sprite's atlas size. For example, "wall" gives a scale of 320 by 480.
		/// </summary>
		static UISprite Sprite(string name, GameObject parent, UIAtlas atlas, string spriteName, float x, float y)
		{
			UISprite sprite = Make(name, parent, x, y).AddComponent<UISprite>();
			sprite.atlas = atlas;
			sprite.spriteName = spriteName;
			sprite.MakePixelPerfect();
			return sprite;
		}

		static UILabel Label(string name, GameObject parent, string text, float x, float y, bool active = true)
		{
			UILabel label = Make(name, parent, x, y, active).AddComponent<UILabel>();
			label.text = text;
			return label;
		}

		/// <summary>
		/// Each string gives its size to every name after it. "24x16 jp us gb fr de" adds five
		/// sprites of 24 by 16. Every scene builds its own atlas object.
		/// </summary>
		static UIAtlas Atlas()
		{
			UIAtlas atlas = Make("Atlas", null).AddComponent<UIAtlas>();
			string[] sizes = {
				"40x40 run01 run02 run03 run04 jump01 jump02 jump03 slide01 stone ball",
				"320x480 wall", "200x60 result_title result_new_record", "300x40 index_bg", "300x1 frame",
				"48x48 speaker_on speaker_off", "60x30 radio_on radio_off", "24x16 jp us gb fr de" };
			foreach(string line in sizes)
			{
				string[] parts = line.Split(' ');
				string[] size = parts[0].Split('x');
				for(int i = 1; i < parts.Length; i++)
					atlas.spriteList.Add(new UIAtlas.Sprite { name = parts[i], outer = new UnityEngine.Rect(0, 0, float.Parse(size[0]), float.Parse(size[1])) });
			}
			return atlas;
		}

		/// <summary>
		/// The camera is tagged MainCamera and placed at z -10. Its Aspect component gets the same
		/// 320 by 480 area that Root gives the UI.
		/// </summary>
		static UnityEngine.Camera Camera()
		{
			GameObject go = Make("Main Camera", null);
			go.tag = "MainCamera";
			go.transform.localPosition = new Vector3(0, 0, -10);
			UnityEngine.Camera camera = go.AddComponent<UnityEngine.Camera>();
			ObveZa.MonoBehaviour.Camera.Aspect aspect = go.AddComponent<ObveZa.MonoBehaviour.Camera.Aspect>();
			aspect.target = camera;
			aspect.width = 320;
			aspect.height = 480;
			return camera;
		}

		/// <summary>
		/// UIRoot and UIRootOffset are given the same camera and the 320 by 480 layout size.
		/// </summary>
		static GameObject Root(UnityEngine.Camera camera)
		{
			GameObject go = Make("UI Root", null);
			ObveZa.MonoBehaviour.Camera.UIRoot root = go.AddComponent<ObveZa.MonoBehaviour.Camera.UIRoot>();
			root.target = camera;
			root.width = 320;
			root.height = 480;
			UIRootOffset offset = go.AddComponent<UIRootOffset>();
			offset.root = root;
			offset.camera = new List<UnityEngine.Camera> { camera };
			return go;
		}

		static void Title()
		{
			GameObject root = Root(Camera());
			UIAtlas atlas = Atlas();
			SoundManager sound = Make("SoundManager", null).AddComponent<SoundManager>();
			sound.se = new List<AudioSource>();
			sound.bgm = new List<AudioSource>();
			// One AudioSource child is made per SE and BGM enum name, in declared order, so each
			// list holds as many sources as its enum has members.
			foreach(string name in System.Enum.GetNames(typeof(SoundManager.SE))) sound.se.Add(Make(name, sound.gameObject).AddComponent<AudioSource>());
			foreach(string name in System.Enum.GetNames(typeof(SoundManager.BGM))) sound.bgm.Add(Make(name, sound.gameObject).AddComponent<AudioSource>());
			UISprite speakerSprite = Sprite("Speaker", root, atlas, "speaker_on", 120, -200);
			Speaker speaker = speakerSprite.gameObject.AddComponent<Speaker>();
			speaker.sprite = speakerSprite;
			speaker.on = "speaker_on";
			speaker.off = "speaker_off";
			Make("TitleManager", null).AddComponent<TitleManager>();
			Label("Title", root, "Endless Run", 0, 100);
			Label("Link", root, "More games", 0, -120).gameObject.AddComponent<OpenURL>();
			// Help starts inactive, and the HelpButton's SwitchActive is pointed at it below.
			GameObject help = Label("Help", root, "Tap to jump to the other wall and dodge what falls.", 0, 0, false).gameObject;
			help.AddComponent<ToggleActive>().isActive = true;
			SwitchActive helpButton = Label("HelpButton", root, "Help", -120, -200).gameObject.AddComponent<SwitchActive>();
			helpButton.target = help;
			helpButton.isActive = true;
			GameObject debug = Make("Debug", null);
			debug.AddComponent<DrawView>().isScreen = true;
			Make("Text", debug).AddComponent<GUIText>();
		}

		/// <summary>
		/// Fills the fields every character action shares. Run, Jump and Slide differ only in the
		/// mode and the type passed in.
		/// </summary>
		static T Action<T>(T action, Character.Mode mode, GameObject own, UISprite sprite, UnityEngine.Camera camera, Collider touchFilter) where T : Character.CharacterAction
		{
			action.own = own;
			action.mode = mode;
			action.characterSprite = sprite;
			action.animationSpeed = 0.1f;
			action.centerCamera = camera;
			action.touchFilter = touchFilter;
			return action;
		}

		static GameObject FallingObject(string name, GameObject parent, UIAtlas atlas, float x)
		{
			// Each falling object starts at y 280, inactive. Once enabled, its SimpleAnimation
			// (playOnEnable) moves it by -580 over 2 seconds, from 280 down to -300.
			UISprite sprite = Sprite(name, parent, atlas, "stone", x, 280);
			GameObject go = sprite.gameObject;
			// The tag comes from the Tag enum's member name.
			go.tag = Tag.FallingObject.ToString();
			go.SetActive(false);
			go.AddComponent<Collider>();
			SimpleAnimation fall = go.AddComponent<SimpleAnimation>();
			fall.value = new Vector3(0, -580, 0);
			fall.length = 2f;
			fall.playOnEnable = true;
			FallingObject falling = go.AddComponent<FallingObject>();
			falling.sprite = sprite;
			falling.simpleAnimation = fall;
			return go;
		}

		static void EndlessMain()
		{
			UnityEngine.Camera camera = Camera();
			GameObject root = Root(camera);
			UIAtlas atlas = Atlas();
			GameObject center = Make("Center", root);

			Wall wall = Make("Wall", center).AddComponent<Wall>();
			wall.sprite1 = Sprite("Wall1", wall.gameObject, atlas, "wall", 0, 0);
			// The two wall sprites sit one sprite height (480) apart, one above the other.
			wall.sprite2 = Sprite("Wall2", wall.gameObject, atlas, "wall", 0, 480);
			wall.speed = -240;
			wall.time = 1;

			GameObject filter = Make("TouchFilter", center);
			// The touch filter is scaled to the 320 by 480 layout area, and each action gets this
			// collider.
			filter.transform.localScale = new Vector3(320, 480, 1);
			Collider touchFilter = filter.AddComponent<Collider>();

			UISprite sprite = Sprite("Character", center, atlas, "run01", -120, -120);
			GameObject own = sprite.gameObject;
			own.AddComponent<CapsuleCollider>();
			own.AddComponent<Rigidbody>().isKinematic = true;
			SimpleAnimation jumpAnimation = own.AddComponent<SimpleAnimation>();
			// The jump moves the character 240 to the right over 0.3 seconds. Starting at x -120,
			// that ends at 120, the x of the Right falling object, as -120 is that of Left.
			jumpAnimation.value = new Vector3(240, 0, 0);
			jumpAnimation.length = 0.3f;
			Character character = own.AddComponent<Character>();
			character.mode = Character.Mode.Run;
			character.simpleAnimation = jumpAnimation;
			character.addExplosionPower = 3;
			character.run = Action(new Character.Run(), Character.Mode.Run, own, sprite, camera, touchFilter);
			character.jump = Action(new Character.Jump(), Character.Mode.Jump, own, sprite, camera, touchFilter);
			// The jump animation doesn't loop and is the same SimpleAnimation the Character holds.
			character.jump.roopAnimation = false;
			character.jump.jump = jumpAnimation;
			character.slide = Action(new Character.Slide(), Character.Mode.Slide, own, sprite, camera, touchFilter);
			character.slide.keepTime = 0.5f;

			FallingObjectManager falling = Make("FallingObjectManager", center).AddComponent<FallingObjectManager>();
			falling.left = FallingObject("Left", falling.gameObject, atlas, -120);
			falling.right = FallingObject("Right", falling.gameObject, atlas, 120);
			falling.randomSpan = new Vector2(0.5f, 1.5f);
			falling.spriteNames = new List<string> { "stone", "ball" };

			ScoreManager score = Make("ScoreManager", center).AddComponent<ScoreManager>();
			score.character = character;
			score.scoreCount = 10;
			score.scoreSpeed = 1;
			score.countLabel = Label("Score", score.gameObject, "0", 0, 200);

			GameObject panel = Make("Pause", root, 0, 0, false);
			Label("Text", panel, "Pause", 0, 0);
			Pause pause = panel.AddComponent<Pause>();
			pause.center = center;
			// Both tweens sit on the panel and start disabled. When one ends, it sends OpenFinish
			// or CloseFinish to the panel, where the Pause component on the same object receives
			// it.
			pause.open = Tween(panel, 0.1f, 1f, "OpenFinish");
			pause.close = Tween(panel, 1f, 0.1f, "CloseFinish");

			ResultManager result = Make("Result", root, 0, 0, false).AddComponent<ResultManager>();
			result.score = score;
			result.scoreLabel = Label("Score", result.gameObject, "0", 0, 0);
			result.title = Sprite("Title", result.gameObject, atlas, "result_title", 0, 100);
			result.spriteNames = new List<string> { "result_title", "result_new_record" };

			// The manager sits outside the UI Root and gets references to the parts built above.
			EndlessMainManager manager = Make("EndlessMainManager", null).AddComponent<EndlessMainManager>();
			manager.character = character;
			manager.score = score;
			manager.result = result;
			manager.pause = pause;
			manager.center = center;
		}

		/// <summary>
		/// The tween is disabled so it doesn't run when the scene is built. It goes from uniform
		/// scale "from" to "to" in 0.2 seconds, with z kept at 1.
		/// </summary>
		static TweenScale Tween(GameObject panel, float from, float to, string callWhenFinished)
		{
			TweenScale tween = panel.AddComponent<TweenScale>();
			tween.from = new Vector3(from, from, 1);
			tween.to = new Vector3(to, to, 1);
			tween.duration = 0.2f;
			tween.eventReceiver = panel;
			tween.callWhenFinished = callWhenFinished;
			tween.enabled = false;
			return tween;
		}

		/// <summary>
		/// Each radio starts with the off sprite and selected false.
		/// </summary>
		static RadioButton Radio(string name, GameObject parent, UIAtlas atlas, float x, float y)
		{
			UISprite sprite = Sprite(name, parent, atlas, "radio_off", x, y);
			RadioButton radio = sprite.gameObject.AddComponent<RadioButton>();
			radio.sprite = sprite;
			radio.on = "radio_on";
			radio.off = "radio_off";
			return radio;
		}

		static void EndlessRanking()
		{
			GameObject root = Root(Camera());
			UIAtlas atlas = Atlas();
			EndlessRankingManager manager = Make("EndlessRankingManager", null).AddComponent<EndlessRankingManager>();
			GameObject center = Make("Center", root);
			manager.centerPanel = center.AddComponent<UIPanel>();
			// The centre panel's clip range is 320 by 360.
			manager.centerPanel.clipRange = new Vector4(0, 0, 320, 360);
			manager.background = Sprite("Background", center, atlas, "frame", 0, 150);

			Index index = Make("Index", center, 0, 150).AddComponent<Index>();
			index.background = Sprite("Background", index.gameObject, atlas, "index_bg", 0, 0);
			index.number = Label("Number", index.gameObject, "", -130, 0);
			index.point = Label("Point", index.gameObject, "", -80, 0);
			index.date = Label("Date", index.gameObject, "", -10, 0);
			index.name = Label("Name", index.gameObject, "", 70, 0);
			index.country = Label("Country", index.gameObject, "", 110, 0);
			index.flag = Sprite("Flag", index.gameObject, atlas, "jp", 135, 0);
			// The row is filled in and then left inactive.
			index.gameObject.SetActive(false);
			manager.index = index;
			manager.distance = new Vector3(0, -45, 0);

			Message message = Make("Message", root).AddComponent<Message>();
			message.loading = Label("Loading", message.gameObject, "Loading", 0, 0, false).gameObject;
			message.networkError = Label("NetworkError", message.gameObject, "Network error: the server can't be reached.", 0, 0, false).gameObject;
			manager.message = message;

			manager.localRadioBurron = Radio("Local", root, atlas, -80, 210);
			manager.worldRadioBurron = Radio("World", root, atlas, 80, 210);
			manager.yesterdayRadioBurron = Radio("Yesterday", root, atlas, -100, 180);
			manager.todayRadioBurron = Radio("Today", root, atlas, 0, 180);
			// Only Today starts selected among the radios.
			manager.todayRadioBurron.selected = true;
			manager.allRadioBurron = Radio("All", root, atlas, 100, 180);
			manager.name = Make("NameInput", root, 0, -210).AddComponent<UIInput>();
		}
	}
}
