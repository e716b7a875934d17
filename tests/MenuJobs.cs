/*
 * Drives the menu, pause, dialogue, tutorial, cutscene, inventory, viewport, music and sound-event
 * components by setting input and stepping Engine frames. Each test then asserts on window
 * activity, lit buttons, the loaded level, positions and audio state. Press and Axis hold an input
 * for exactly one frame and then clear it, so each call acts as one press or one push. Menu fills
 * the menu, window and level-button fields that the three menu tests drive. Other tests build
 * their own objects through factories such as Panel, Boxed, Cutscene, Database and Equipped. Each
 * test starts on an empty scene, because the Scene base constructor resets Engine.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Slot = InvBaseItem.Slot;

public class MenuJobs : Scene {
	InterfaceController menu;
	GameObject levels, quit, credits;
	UIButton[] levelButtons;

	/// <summary>
	/// The button is released before the next frame, so a component that acts on the frame a button
	/// goes down sees one press. A longer hold has to set the input directly.
	/// </summary>
	static void Press (string button) { Input.SetButton(button, true); Engine.Frame(); Input.SetButton(button, false); }
	/// <summary>
	/// Works like Press for an axis: one frame at the given value and then zero, which is one push
	/// of the stick.
	/// </summary>
	static void Axis (string axis, float value) { Input.SetAxis(axis, value); Engine.Frame(); Input.SetAxis(axis, 0); }
	/// <summary>
	/// Gives one digit per button, in array order, each the integer value of that button's state;
	/// "010" means only the middle of three buttons is at state 1.
	/// </summary>
	static string Lit (UIButton[] buttons) { return string.Concat(buttons.Select(b => (int)b.state)); }
	/// <summary>
	/// The length defaults to one second; tests pass longer lengths where the end of a sound sets
	/// the timing.
	/// </summary>
	static AudioClip Clip (string name, float length = 1) { return new AudioClip(name, length); }
	/// <summary>
	/// Starts inactive, so activeSelf turning true shows that the window was opened.
	/// </summary>
	static GameObject Closed (string name) { GameObject g = new GameObject(name); g.SetActive(false); return g; }

	/// <summary>
	/// The given action is the button's only click behaviour; sending it OnClick, as the pause test
	/// does, runs the action.
	/// </summary>
	static UIButton Button (System.Action click) {
		UIButton b = new GameObject("Bouton").AddComponent<UIButton>();
		b.onClick.Add(click);
		return b;
	}

	/// <summary>
	/// The BoutonNiveau sits on its own object, apart from the button, and carries the level. A
	/// click passes that component to ChargerNiveau, and in J40 the Niveau2 button loads level 2.
	/// </summary>
	UIButton LevelButton (LevelController.Niveau niveau) {
		BoutonNiveau n = new GameObject("Niveau").AddComponent<BoutonNiveau>();
		n.NiveauBouton = niveau;
		return Button(() => menu.ChargerNiveau(n));
	}

	/// <summary>
	/// Gives the menu its LevelController and the credit and quit windows; the levels window is not
	/// given to the menu and opens only through the first main button. In order, the three main
	/// buttons open levels and switch navigation to the level buttons, open credits and switch to
	/// the single back button, and open quit.
	/// </summary>
	void Menu () {
		menu = new GameObject("Menu").AddComponent<InterfaceController>();
		menu.controlleur = menu.gameObject.AddComponent<LevelController>();
		menu.fenetreCredit = credits = Closed("Credits");
		menu.fenetreQuitter = quit = Closed("Quitter");
		levels = Closed("Niveaux");
		levelButtons = new[] { LevelController.Niveau.Niveau1, LevelController.Niveau.Niveau2 }.Select(LevelButton).ToArray();
		// While credits is open, this back button is the only one to navigate, so Jump runs it and
		// closes the window.
		UIButton back = Button(() => menu.fermerFenetre(credits));
		menu.boutonsMenu = new[] {
			Button(() => { menu.ouvrirFenetre(levels); menu.changerBoutons(levelButtons); }),
			Button(() => { menu.ouvrirFenetre(credits); menu.changerBoutons(new[] { back }); }),
			Button(() => menu.ouvrirFenetre(quit)) };
	}

	[Fact]
	public void J40_MainMenuPicksOpensLoadsAndQuits () {
		Menu();
		// Left from the opening selection lights the middle button, which is credits. The next
		// Jump opens credits, and the Jump after it closes credits through the back button.
		Axis("Horizontal", -1);
		Assert.Equal("010", Lit(menu.boutonsMenu));
		Press("Jump");
		Assert.True(credits.activeSelf);
		Press("Jump");
		Assert.False(credits.activeSelf);
		// Up selects the levels button again. In the level list one push right lights Niveau2, so
		// Jump loads level 2.
		Axis("Vertical", 1);
		Press("Jump");
		Assert.True(levels.activeSelf);
		Axis("Horizontal", 1);
		Assert.Equal("01", Lit(levelButtons));
		Press("Jump");
		Assert.Equal(2, Application.loadedLevel);
		// Retour leaves the level list. Right then selects quit and Jump opens it, the window in
		// which Quitter sets hasQuit.
		Press("Retour");
		Axis("Horizontal", 1);
		Press("Jump");
		Assert.True(quit.activeSelf);
		Press("Quitter");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void Menu_WindowsOpenOverEachOtherAndTheStickStepsOncePerPush () {
		Menu();
		Axis("Vertical", 1);
		Press("Jump");
		// The stick stays right for four frames, yet the selection moves by one only, giving "01"
		// rather than wrapping.
		Input.SetAxis("Horizontal", 1);
		Engine.Run(4);
		Input.SetAxis("Horizontal", 0);
		Assert.Equal("01", Lit(levelButtons));
		Press("Retour");
		// Opening credits directly leaves the main selection on the first button. A second
		// ouvrirFenetre on the open window keeps it open and does not toggle it.
		menu.ouvrirFenetre(credits);
		Engine.Frame();
		Assert.Equal("100", Lit(menu.boutonsMenu));
		menu.ouvrirFenetre(credits);
		Assert.True(credits.activeSelf);
		// Quit opens over credits; after Quitter, the test expects credits to be inactive as well.
		menu.ouvrirFenetre(quit);
		Press("Quitter");
		Assert.True(Application.hasQuit && !credits.activeSelf);
	}

	[Fact]
	public void Menu_RetourClosesAndQuitOnlyFromTheQuitWindow () {
		Menu();
		// With no quit window open, Quitter does nothing, and hasQuit is still false at the end.
		Press("Quitter");
		Axis("Vertical", 1);
		Press("Jump");
		Axis("Horizontal", 1);
		// Retour closes the list and resets the main selection to the first button. Reopening the
		// list starts its selection over, so one push right gives "01" again.
		Press("Retour");
		Assert.False(levels.activeSelf);
		Assert.Equal("100", Lit(menu.boutonsMenu));
		Press("Jump");
		Axis("Horizontal", 1);
		Assert.Equal("01", Lit(levelButtons));
		Press("Retour");
		// Right from the first main button selects quit, as in J40. The second Jump leaves quit
		// open, and once Retour has closed it, Quitter no longer quits.
		Axis("Horizontal", 1);
		Press("Jump");
		Press("Jump");
		Assert.True(quit.activeSelf);
		Press("Retour");
		Press("Quitter");
		Assert.False(quit.activeSelf);
		Assert.False(Application.hasQuit);
	}

	[Fact]
	public void J41_PauseStopsTimeAndRetourResumes () {
		// Pause opens the window with timeScale 0, and Retour closes it and restores 1. From level
		// 2, both the RetourMenu click and the raw joystick button 6 key load level 0 with
		// timeScale 1.
		GameObject window = Closed("Pause");
		GestionPause pause = new GameObject("Gestion").AddComponent<GestionPause>();
		pause.PauseWindow = window;
		Press("Pause");
		Assert.True(window.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Press("Retour");
		Assert.False(window.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Application.LoadLevel(2);
		Press("Pause");
		// The method group converts to the button's action, so this click calls RetourMenu while
		// the game is paused.
		Button(pause.RetourMenu).SendMessage("OnClick");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Application.LoadLevel(2);
		Press("Pause");
		Input.SetKey("joystick button 6", true);
		Engine.Frame();
		Assert.True(Application.loadedLevel == 0 && Time.timeScale == 1);
	}

	/// <summary>
	/// Gives the object a 2-unit box. The trigger flag defaults to true for zones; tests pass false
	/// for the solid body that enters them.
	/// </summary>
	static GameObject Boxed (Vector3 position, bool trigger = true) {
		GameObject g = new GameObject("Zone");
		g.transform.position = position;
		Level.Box(g, Vector3.one * 2, trigger);
		return g;
	}

	/// <summary>
	/// The tween starts disabled and points at (0, 3, 0). Tests read localPosition equal to
	/// tween.to as slid in and zero as slid out, and the sprite name as the text shown.
	/// </summary>
	static TweenPosition Panel<T> () where T : Component {
		GameObject g = new GameObject(typeof(T).Name);
		g.AddComponent<UISprite>();
		g.AddComponent<AudioSource>();
		TweenPosition tween = g.AddComponent<TweenPosition>();
		tween.to = new Vector3(0, 3, 0);
		tween.enabled = false;
		g.AddComponent<T>();
		return tween;
	}

	[Fact]
	public void J42_ConversationShowsEachTextWithItsClipUnderLoweredMusic () {
		// soundObjects[0], the music, is paired with volumeSonNormal[0] 0.8 and is lowered to
		// volumeSonReduit 0.2 while the talk runs.
		AudioSource music = new GameObject("Musique").AddComponent<AudioSource>();
		AudioGestion gestion = new GameObject("AudioGestion").AddComponent<AudioGestion>();
		gestion.soundObjects = new[] { music.gameObject };
		gestion.volumeSonReduit = 0.2f;
		gestion.volumeSonNormal = new[] { 0.8f };
		TweenPosition bubble = Panel<Dialogue>();
		TriggerConversation talk = Boxed(Vector3.zero).AddComponent<TriggerConversation>();
		talk.ObjetDialogue = bubble.GetComponent<Dialogue>();
		talk.Textes = new[] { "Bonjour", "Adieu" };
		talk.Temps = new[] { 2f, 2f };
		// The talk has two texts of 2 s each; only the first has a clip, 3 s long, which is why
		// the source is playing during the first text.
		talk.Clips = new[] { Clip("Voix", 3), null };
		talk.AudioGestion = gestion.gameObject;
		// This solid box overlaps the trigger zone and starts the conversation.
		Boxed(Vector3.zero, false);
		Engine.RunSeconds(1.5f);
		Assert.Equal("Bonjour", bubble.GetComponent<UISprite>().spriteName);
		Assert.Equal(bubble.to, bubble.transform.localPosition);
		Assert.True(bubble.audio.isPlaying);
		Assert.Equal(0.2f, music.volume);
		// At 3.5 s the second text shows and the music is still lowered. At 6.5 s, past the 4 s of
		// text, the bubble is back at zero and the music is at 0.8.
		Engine.RunSeconds(2);
		Assert.Equal("Adieu", bubble.GetComponent<UISprite>().spriteName);
		Assert.Equal(0.2f, music.volume);
		Engine.RunSeconds(3);
		Assert.Equal(Vector3.zero, bubble.transform.localPosition);
		Assert.Equal(0.8f, music.volume);
	}

	[Fact]
	public void J43_TutorialSlidesInOnceAndOutOnClose () {
		TweenPosition panel = Panel<Tutoriel>();
		TriggerTutoriel trigger = Boxed(Vector3.zero).AddComponent<TriggerTutoriel>();
		trigger.ObjetTutoriel = panel.GetComponent<Tutoriel>();
		trigger.NomTuto = "Saut";
		GameObject zack = Boxed(Vector3.zero, false);
		Engine.RunSeconds(1.5f);
		Assert.Equal("Saut", panel.GetComponent<UISprite>().spriteName);
		Assert.Equal(panel.to, panel.transform.localPosition);
		panel.SendMessage("FermerTutoriel");
		// Moving Zack away for one frame and back exits and re-enters the trigger; the panel stays
		// closed with an empty Type, so the tutorial shows only once.
		zack.transform.position = Vector3.back * 9;
		Engine.Frame();
		zack.transform.position = Vector3.zero;
		Engine.RunSeconds(1.5f);
		Assert.Equal("", panel.GetComponent<Tutoriel>().Type);
		Assert.Equal(Vector3.zero, panel.transform.localPosition);
		// Opened again while it slides out, it slides back in.
		panel.GetComponent<Tutoriel>().OuvrirTutoriel("Saut");
		Engine.RunSeconds(1.5f);
		panel.SendMessage("FermerTutoriel");
		// Calling OuvrirTutoriel 0.3 s into the slide-out turns the panel back toward tween.to.
		Engine.RunSeconds(0.3f);
		panel.GetComponent<Tutoriel>().OuvrirTutoriel("Ressort");
		Engine.RunSeconds(1.5f);
		Assert.Equal(panel.to, panel.transform.localPosition);
	}

	/// <summary>
	/// Builds a JouerCutscene that loads level 2, with a sound of the given length and a
	/// MovieTexture on its material. After one second, both the movie and the sound must be
	/// playing.
	/// </summary>
	static MovieTexture Cutscene (float length) {
		GameObject g = new GameObject("Cutscene");
		g.AddComponent<JouerCutscene>().NiveauALoader = 2;
		g.audio.clip = Clip("Histoire", length);
		MovieTexture movie = new MovieTexture();
		g.AddComponent<Renderer>().material.mainTexture = movie;
		Engine.RunSeconds(1);
		Assert.True(movie.isPlaying && g.audio.isPlaying);
		return movie;
	}

	[Fact]
	public void J44_CutscenePlaysThenLoadsTheLevelAtTheEndOfItsSound () {
		MovieTexture movie = Cutscene(3);
		// The sound lasts 3 s and 1 s has already run. At 2.9 s level 0 is still loaded; at 3.1 s
		// level 2 is loaded and the movie has stopped.
		Engine.RunSeconds(1.9f);
		Assert.Equal(0, Application.loadedLevel);
		Engine.RunSeconds(0.2f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(movie.isPlaying);
	}

	[Fact]
	public void Cutscene_RetourSkips () {
		MovieTexture movie = Cutscene(30);
		// With 30 s of sound left, one Retour loads level 2 at once.
		Press("Retour");
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(movie.isPlaying);
	}

	InvDatabase Database () {
		InvDatabase data = new GameObject("Base").AddComponent<InvDatabase>();
		// Ids come from Count + 1 before each Add, so Epee is 1 and Hache is 2. Both are weapons
		// with item levels 2 to 4.
		foreach (string name in new[] { "Epee", "Hache" })
			data.items.Add(new InvBaseItem { id = data.items.Count + 1, name = name, slot = Slot.Weapon,
				minItemLevel = 2, maxItemLevel = 4, attachment = Engine.Prefab(name) });
		return data;
	}

	/// <summary>
	/// Zack gets a hand one unit up, marked as the weapon attachment point, plus EquipItems with
	/// the given ids. One frame lets them be equipped, and InvEquipment is then found on Zack.
	/// </summary>
	static Transform Equipped (params int[] ids) {
		GameObject zack = new GameObject("Zack");
		GameObject hand = Level.Child(zack, "Main", Vector3.up);
		hand.AddComponent<InvAttachmentPoint>().slot = Slot.Weapon;
		zack.AddComponent<EquipItems>().itemIDs = ids;
		Engine.Frame();
		return hand.transform;
	}

	[Fact]
	public void J45_InventoryEquipsAttachesAndSwapsThroughSlots () {
		InvDatabase data = Database();
		Transform hand = Equipped(2);
		InvEquipment inv = hand.parent.GetComponent<InvEquipment>();
		InvGameItem axe = inv.GetItem(Slot.Weapon);
		Assert.Equal("Hache", axe.baseItem.name);
		Assert.InRange(axe.itemLevel, 2, 4);
		Assert.Equal("Hache(Clone)", hand.GetChild(0).name);
		UIEquipmentSlot slot = new GameObject("Arme").AddComponent<UIEquipmentSlot>();
		slot.equipment = inv;
		slot.slot = Slot.Weapon;
		UIStorageSlot bag = new GameObject("Sac").AddComponent<UIStorageSlot>();
		bag.storage = bag.gameObject.AddComponent<UIItemStorage>();
		// held is static and outlives a test, so it is cleared first. The slot click takes the axe
		// onto held, and the bag click stores it at index 0, emptying the slot and the hand.
		UIItemSlot.held = null;
		slot.SendMessage("OnClick");
		bag.SendMessage("OnClick");
		Engine.Frame();
		Assert.Null(inv.GetItem(Slot.Weapon));
		Assert.Equal(0, hand.childCount);
		Assert.Same(axe, bag.storage.GetItem(0));
		GameObject random = new GameObject("Aleatoire");
		random.AddComponent<EquipRandomItem>().equipment = inv;
		// Fills the weapon slot with one of the database items and attaches that item's clone.
		random.SendMessage("OnClick");
		InvBaseItem picked = inv.GetItem(Slot.Weapon).baseItem;
		Assert.Contains(picked, data.items);
		Assert.Equal(picked.name + "(Clone)", hand.GetChild(0).name);
		// A helmet clicked onto the weapon slot stays on the cursor.
		InvGameItem helmet = UIItemSlot.held = new InvGameItem(9, new InvBaseItem { slot = Slot.Head, attachment = Engine.Prefab("Casque") });
		slot.SendMessage("OnClick");
		Engine.Frame();
		Assert.Same(helmet, UIItemSlot.held);
		Assert.Same(picked, inv.GetItem(Slot.Weapon).baseItem);
		Assert.True(hand.childCount == 1 && hand.GetChild(0).name == picked.name + "(Clone)");
	}

	[Fact]
	public void Inventory_UnknownItemIdIsSkipped () {
		Database();
		// Id 99 matches no database item and is passed over; id 1 still equips Epee.
		Transform hand = Equipped(99, 1);
		Assert.Equal("Epee(Clone)", hand.GetChild(0).name);
	}

	[Fact]
	public void J46_ViewportCameraRectFollowsItsCorners () {
		// At fieldOfView 90 with corners at distance 1, the view spans y from -1 to 1 and, on this
		// 2:1 screen, x from -2 to 2. The corners then give x (-1.6+2)/4 = 0.1 to 0.6 and y
		// (-0.6+1)/2 = 0.2 to 0.8. orthographicSize 6 is fullSize 10 times the 0.6 height, and
		// values are rounded to four places.
		Screen.width = 1000;
		Screen.height = 500;
		Camera main = new GameObject("Main Camera").AddComponent<Camera>();
		main.tag = "MainCamera";
		main.fieldOfView = 90;
		UIViewport view = new GameObject("Vue").AddComponent<UIViewport>();
		view.topLeft = new GameObject("Haut").transform;
		view.topLeft.position = new Vector3(-1.6f, 0.6f, 1);
		view.bottomRight = new GameObject("Bas").transform;
		view.bottomRight.position = new Vector3(0.4f, -0.6f, 1);
		view.fullSize = 10;
		Engine.Frame();
		Rect r = view.camera.rect;
		Assert.Equal(new[] { 0.1f, 0.2f, 0.5f, 0.6f, 6 }, new[] { r.x, r.y, r.width, r.height, view.camera.orthographicSize }.Select(v => (float)System.Math.Round(v, 4)));
	}

	/// <summary>
	/// Gives each playing source's volume, or -1 for a stopped one, in argument order.
	/// </summary>
	static string Volumes (params AudioSource[] sources) { return string.Join(" ", sources.Select(s => s.isPlaying ? s.volume : -1)); }

	[Fact]
	public void J47_MusicLayersComeInOnTimeAndOnTriggers () {
		GameObject g = new GameObject("Musique");
		// Both components share s[0] and s[1], and all six layers are 100 s clips at volume 0.5.
		// lvl2 starts disabled, so only lvl1 drives the sources at first.
		Lvl1_ennemy lvl1 = g.AddComponent<Lvl1_ennemy>();
		Musique_Layer_Lvl2 lvl2 = g.AddComponent<Musique_Layer_Lvl2>();
		AudioSource[] s = Enumerable.Range(0, 6).Select(i => g.AddComponent<AudioSource>()).ToArray();
		foreach (AudioSource a in s) a.clip = Clip("Couche", 100);
		lvl1.Intro = lvl2.Layer1 = s[0];
		lvl1.Layer2 = lvl2.Layer2 = s[1];
		lvl2.Layer3 = s[2]; lvl2.Layer4 = s[3]; lvl2.Layer5 = s[4]; lvl2.Layer6 = s[5];
		lvl1.volume = lvl2.volumemusic = 0.5f;
		lvl2.enabled = false;
		// For 24 s the intro plays at 0.5 and layer 2 is silent; by 25.1 s the intro is at 0 and
		// layer 2 is at 0.5.
		Engine.RunSeconds(24);
		Assert.Equal("0.5 -1", Volumes(s[0], s[1]));
		Engine.RunSeconds(1.1f);
		Assert.Equal("0 0.5", Volumes(s[0], s[1]));
		// Enabling lvl2 starts all six layers with only the first audible.
		lvl2.enabled = true;
		Engine.Frame();
		Assert.Equal("0.5 0 0 0 0 0", Volumes(s));
		Engine.RunSeconds(50);
		// Arbre brings layers 2 and 3 to 0.5, and Interior brings layers 4 to 6, with the rest at
		// 0.
		g.SendMessage("MusiquePlay", "Arbre");
		Assert.Equal("0 0.5 0.5 0 0 0", Volumes(s));
		g.SendMessage("MusiquePlay", "Ground");
		g.SendMessage("MusiquePlay", "Interior");
		Assert.Equal("0 0 0 0.5 0.5 0.5", Volumes(s));
		// The layers stay in step: they all end with the first.
		Engine.RunSeconds(50.1f);
		Assert.Equal("-1 -1 -1 -1 -1 -1", Volumes(s));
	}

	static T Sounding<T> () where T : Component {
		GameObject g = new GameObject(typeof(T).Name);
		g.AddComponent<AudioSource>();
		return g.AddComponent<T>();
	}

	/// <summary>
	/// Reports the clip's name only if the source is playing after the message, and an empty string
	/// otherwise.
	/// </summary>
	static string Heard (Component c, string message) {
		c.SendMessage(message);
		return c.audio.isPlaying ? c.audio.clip.name : "";
	}

	[Fact]
	public void J48_SoundEventsPlayTheirClips () {
		BouncerEventSound bouncer = Sounding<BouncerEventSound>();
		bouncer.frappesol = Clip("Sol");
		DoorSound door = Sounding<DoorSound>();
		door.closingdoor = Clip("Ferme");
		PatrouilleurEventSound patrol = Sounding<PatrouilleurEventSound>();
		patrol.attack = new[] { Clip("Coup") };
		ZackEventSound zack = Sounding<ZackEventSound>();
		zack.jump = Clip("Saut");
		zack.vol = Clip("Vol");
		Assert.Equal("Sol", Heard(bouncer, "Hit"));
		Assert.Equal("Ferme", Heard(door, "closingdoorsound"));
		Assert.Equal("Coup", Heard(patrol, "PatrouilleurAttack"));
		Assert.Equal("Saut", Heard(zack, "Zack_jump"));
		// Zack_vol keeps "Saut" while the 1 s jump clip plays; after 1.1 s that clip has ended and
		// "Vol" plays.
		Assert.Equal("Saut", Heard(zack, "Zack_vol"));
		Engine.RunSeconds(1.1f);
		Assert.Equal("Vol", Heard(zack, "Zack_vol"));
		Sound_randomizer rocks = Sounding<Sound_randomizer>();
		rocks.sounds = new[] { Clip("Chute1", 5), Clip("Chute2", 5) };
		// sound_lvl1_rocks makes the randomizer pick one of its two 5 s clips within two seconds.
		rocks.gameObject.AddComponent<sound_lvl1_rocks>();
		Engine.RunSeconds(2);
		Assert.True(rocks.audio.isPlaying);
		Assert.Contains(rocks.audio.clip, rocks.sounds);
		// A playing sound is not cut by a new pick.
		AudioClip playing = rocks.audio.clip;
		for (int i = 0; i < 50; i++) { Engine.Frame(); Assert.Same(playing, rocks.audio.clip); }
	}

	[Fact]
	public void Footsteps_SilentUntilAGroundTrigger () {
		footstep_randomizer steps = Sounding<footstep_randomizer>();
		Level.Box(steps.gameObject, Vector3.one);
		steps.WoodSounds = new[] { Clip("Bois") };
		steps.RockSounds = new[] { Clip("Roche") };
		// Away from any zone, a footstep plays nothing. Inside a Wood or Rock trigger, it picks
		// from the matching list.
		steps.transform.position = Vector3.back * 9;
		Assert.Equal("", Heard(steps, "footstep"));
		Boxed(Vector3.zero).tag = "Wood";
		Boxed(Vector3.forward * 9).tag = "Rock";
		steps.transform.position = Vector3.zero;
		Engine.Frame();
		Assert.Equal("Bois", Heard(steps, "footstep"));
		steps.transform.position = Vector3.forward * 9;
		Engine.Frame();
		Assert.Equal("Roche", Heard(steps, "footstep"));
	}
}
