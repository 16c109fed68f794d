// The host's part of Unity: the two scenes and the Resources folder, built in code. Objects, child
// order and inspector values follow what the scripts look up (shared/scene-paths.txt). Art and
// sound are blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Builds both scenes and the Resources content from code through a few path helpers. Make finds or
/// creates each step of a slash path from a root, and Add, Label, Panel, Cell and Drawn put
/// components and inspector values on the result. Register gives Engine the two builder methods,
/// Title and Game, and fills Resources at once, so the prefabs exist before either scene is built
/// and the builders can load them. The mixer and its four groups are made once for the class and
/// are shared by Title's SoundManager and Game's GameManager. Game builds the world objects first
/// and calls Canvas last, and Canvas reuses Images already handed to Appear_Blow.
/// </summary>
static class Scenes
{
    /// <summary>
    /// Tappable puts every hittable object on this layer index. The spawners and Appear_Blow take
    /// their masks from LayerMask.GetMask("Fishs"), so that name and this index must stay one
    /// layer.
    /// </summary>
    const int FishLayer = 8;
    static readonly AudioMixer mixer = new AudioMixer { name = "Mixer" };
    /// <summary>
    /// Order matters: index 0 is BGM, 1 is SE, 2 is SeaSound and 3 is Slot, matching how Title
    /// hands them to SoundManager.
    /// </summary>
    static readonly AudioMixerGroup[] groups = "BGM SE SeaSound Slot".Split(' ').Select(n => new AudioMixerGroup { name = n, audioMixer = mixer }).ToArray();
    /// <summary>
    /// Keeps Register to a single run, so repeated Play.Start calls do not add the scenes or
    /// resources again.
    /// </summary>
    static bool registered;

    // Registers build index 0 "Title" and 1 "example_scene" and fills Resources, once.
    internal static void Register()
    {
        if (registered) return;
        registered = true;
        Engine.AddScene("Title", Title);
        Engine.AddScene("example_scene", Game);
        // The counter is raised only while the Resources objects are made. The finally lowers it
        // even if one of them throws.
        Engine.building++;
        try { Prefabs(); }
        finally { Engine.building--; }
    }

    // ---- helpers ----

    // The object at a path from a root, made where missing.
    static GameObject Make(string path, bool active = true)
    {
        Transform t = null;
        foreach (string part in path.Split('/'))
        {
            // Only the first segment is looked up among roots, and roots marked dontDestroy are
            // passed over. A scene build therefore never attaches to an object carried over from
            // an earlier scene; it makes a fresh root of the same name instead.
            Transform next = t == null
                ? Engine.roots.FirstOrDefault(g => g.name == part && !g.dontDestroy)?.transform
                : t.Find(part);
            if (next == null)
            {
                next = new GameObject(part).transform;
                // A new first segment stays a root. Later segments are parented without keeping
                // world position, so positions given afterwards are local.
                if (t != null) next.SetParent(t, false);
            }
            t = next;
        }
        // Only the last object's flag is set, and it is set on every call. Any later Make, Add or
        // Label on that path switches the object back on, which is why the builders hide an object
        // only after its last Add.
        t.gameObject.SetActive(active);
        return t.gameObject;
    }

    static GameObject At(string path, float x, float y, float z = 0f)
    {
        GameObject go = Make(path);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Reuses an existing component, so two Adds of one type on one path give the same object.
    /// Canvas/FisherHP/Gage is both Appear_Blow's ItemlifeGage and the red HUD gage.
    /// Canvas/FoodTool/Fill/Gage is shared by Appear_Blow and FoodMix. Each call also activates the
    /// object.
    /// </summary>
    static T Add<T>(string path) where T : Component => Make(path).GetComponent<T>() ?? Make(path).AddComponent<T>();

    static Text Label(string path, string text)
    {
        Text t = Add<Text>(path);
        t.text = text;
        return t;
    }

    static Image Panel(string path, float alpha)
    {
        Image i = Add<Image>(path);
        // Always black; alpha 0 leaves the panel clear, and 0.8 makes it nearly opaque.
        i.color = new Color(0, 0, 0, alpha);
        return i;
    }

    // An inspector value by field name, for fields that differ between scripts.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>
    /// Silent mono clips at 44100 Hz. The length in samples is seconds times 44100, so 0.5 s gives
    /// 22050.
    /// </summary>
    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    /// <summary>
    /// Names count from 00 with two digits: Clips("SE", 30, ...) gives SE00 to SE29, and the
    /// Limit2_ prefix gives Limit2_00 to Limit2_16.
    /// </summary>
    static AudioClip[] Clips(string prefix, int count, float seconds) => Enumerable.Range(0, count).Select(i => Clip(prefix + i.ToString("00"), seconds)).ToArray();
    /// <summary>
    /// A sprite that carries only a name, which is what Play.Show prints.
    /// </summary>
    static Sprite Sprite(string name) => new Sprite { name = name };

    static SpriteRenderer Drawn(GameObject go)
    {
        // Reuses any renderer already present and names the sprite after the object, so an eye
        // shows sprite=Eye.
        SpriteRenderer r = go.GetComponent<SpriteRenderer>() ?? go.AddComponent<SpriteRenderer>();
        r.sprite = Sprite(go.name);
        return r;
    }

    // Something a tap can hit in Appear_Blow's ray (layer "Fishs").
    static GameObject Tappable(string name, string tag, float x, float y, float z)
    {
        // Made as a root, so the position is a world position until a caller parents it. The 0.8
        // by 0.8 box is what a tap has to hit.
        var go = new GameObject(name) { tag = tag, layer = FishLayer };
        go.transform.localPosition = new Vector3(x, y, z);
        Drawn(go);
        go.AddComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 0.2f);
        return go;
    }

    static GameObject Prefab(string path, GameObject go)
    {
        Engine.AddResource(path, go);
        return go;
    }

    static GameObject Asset(GameObject go)
    {
        Engine.MakeAsset(go);
        return go;
    }

    static GameObject Load(string path) => Resources.Load<GameObject>(path);

    // A cell with its starting item, a clone as Unity names it.
    static DragAndDropCell Cell(string path, DragAndDropCell.CellType type, string item = "Item_non", bool keepName = false)
    {
        DragAndDropCell cell = Add<DragAndDropCell>(path);
        cell.cellType = type;
        cell.full = Color.white;
        cell.empty = new Color(1, 1, 1, 0.5f);
        // Every cell gets its own copy of the item prefab. keepName drops the clone naming, so the
        // food sources carry the bare prefab name.
        GameObject content = UnityEngine.Object.Instantiate(Load("Prefabs/Item/" + item));
        if (keepName) content.name = item;
        content.transform.SetParent(cell.transform, false);
        return cell;
    }

    // ---- Resources ----

    static void Prefabs()
    {
        // Thirty UI item prefabs: Item01 to Item20, the three def items, Item_Power, the empty
        // Item_non, and ItemFood01 to ItemFood05.
        string[] uiItems = Enumerable.Range(1, 20).Select(i => "Item" + i.ToString("00"))
            .Concat(new[] { "Item_def1", "Item_def2", "Item_def3", "Item_Power", "Item_non" })
            .Concat(Enumerable.Range(1, 5).Select(i => "ItemFood0" + i)).ToArray();
        foreach (string name in uiItems)
        {
            var go = new GameObject(name);
            // DragAndDropItem requires an Image, so adding it brings the Image this line sets.
            // Item_non alone has no sprite, and it is the default content of a cell.
            go.AddComponent<DragAndDropItem>().GetComponent<Image>().sprite = name == "Item_non" ? null : Sprite(name);
            Prefab("Prefabs/Item/" + name, go);
        }

        // These names are SlotMachine's symbols, so three alike on the reels instantiate one of
        // these tappable pickups tagged Item.
        foreach (string name in new[] { "Items01", "Items02", "Items03", "Items04", "Item_Power2" })
            Prefab("Prefabs/Item/" + name, Tappable(name, "Item", 0, 0, 0));
        Prefab("Prefabs/Item/Coin", Tappable("Coin", "Coin", 0, 0, 0));

        var glass = new GameObject("FoodGlass");
        glass.transform.localPosition = new Vector3(0, -2.5f, -5f);
        // Six glasses in a row, with x from -1.25 to 1.25 in steps of 0.5 and y alternating 0 and
        // 0.6. All are local to the FoodGlass parent at (0, -2.5, -5).
        for (int i = 0; i < 6; i++)
            Tappable("Glass" + i, "FoosGlass", -1.25f + i * 0.5f, (i % 2) * 0.6f, 0).transform.SetParent(glass.transform, false);
        Prefab("Prefabs/Turo/FoodGlass", glass);

        // Effects fade out and go by themselves.
        foreach (string path in new[] { "Prefabs/Smokex", "Prefabs/Item/UI_Bomb", "Prefabs/AirBubbles" })
        {
            // Named after the last path segment, for example Smokex.
            var effect = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
            Drawn(effect);
            effect.AddComponent<FishPart>();
            Prefab(path, effect);
        }

        // Fifteen sprite-only prefabs: BoneScore, bone01, bone02, and Bone_FishA to Bone_FishL,
        // one for each spawner letter.
        foreach (string path in new[] { "Prefabs/Item/BoneScore", "Prefabs/Item/bone01", "Prefabs/Item/bone02" }
            .Concat("ABCDEFGHIJKL".Select(c => "Prefabs/Fish/Bone_Fish" + c)))
            Prefab(path, Drawn(new GameObject(path.Substring(path.LastIndexOf('/') + 1))).gameObject);
        // Loaded back after registering, so its bonescore can be given the three score sprites.
        bonescore score = Load("Prefabs/Item/BoneScore").AddComponent<bonescore>();
        score.minSprite = Sprite("ScoreMin");
        score.normalSprite = Sprite("ScoreNormal");
        score.maxSprite = Sprite("ScoreMax");

        // Three sprites are stored as one array under a single path; each title fish's
        // RandomSprite is pointed at this path.
        Engine.AddResource("Textures/TitleFish", Enumerable.Range(0, 3).Select(i => (UnityEngine.Object)Sprite("TitleFish_" + i)).ToArray());

        foreach (string name in new[] { "SpeechBubble", "SpeechBubble02" })
        {
            var bubble = new GameObject(name);
            Drawn(bubble);
            // Each bubble carries its text on a child named Speech.
            new GameObject("Speech").AddComponent<TextMesh>().transform.SetParent(bubble.transform, false);
            Prefab("Prefabs/" + name, bubble);
        }
    }

    // A fish as the spawners clone it: body sprite, collider on layer "Fishs", animator on a child.
    static GameObject Fish(string name, string tag, float x, float y)
    {
        // Placed at z -5, nearer the camera at z -10 than the coast scenery at 0 to -1.
        GameObject fish = Tappable(name, tag, x, y, -5f);
        var body = new GameObject("Body");
        body.AddComponent<Animator>();
        body.transform.SetParent(fish.transform, false);
        return Asset(fish);
    }

    static AudioSource Source(GameObject go, AudioClip clip, bool loop)
    {
        AudioSource s = go.AddComponent<AudioSource>();
        s.clip = clip;
        s.loop = loop;
        return s;
    }

    // ---- build index 0 ----

    static void Title()
    {
        Camera();
        Add<Title_Scene>("Canvas/StartButton");
        Label("Canvas/StartButton/Text", "Start");
        // Starts inactive. Panel's Add has already switched it on, so it is hidden afterwards.
        Panel("Canvas/FadeBlack2", 0.8f).gameObject.SetActive(false);
        // Turned 90 degrees about y, edge-on to the camera, which leaves the window unseen.
        Make("Canvas/GameEndWindow").transform.localRotation = Quaternion.Euler(0, 90, 0);
        Label("Canvas/GameEndWindow/Text", "ゲームを終了しますか？");
        Panel("Canvas/FadeBlack5", 0f);

        // The singletons that stay for the whole game.
        GameObject sound = Make("SoundManager");
        sound.tag = "SoundManager";
        SoundManager sm = sound.AddComponent<SoundManager>();
        sm.mixer = mixer;
        sm.BGM_Mixer = groups[0];
        sm.SE_Mixer = groups[1];
        sm.SeaSound_Mixer = groups[2];
        sm.Slot_Mixer = groups[3];
        // These counts bound the indices the sound lists hold: 2 BGM, 2 SeaSound, 30 SE, 2 slot,
        // 30 Limit and 17 Limit2 clips.
        sm.BGM = Clips("BGM", 2, 120f);
        sm.SeaSound = Clips("SeaSound", 2, 60f);
        sm.SE = Clips("SE", 30, 0.5f);
        sm.SlotSound = Clips("Slot", 2, 1f);
        sm.Limit = Clips("Limit", 30, 1f);
        sm.Limit2 = Clips("Limit2_", 17, 1f);
        Add<BannerControl>("BannerControl");
        Add<AdMobReward>("AdMobReward");
        Add<UnityAdsScript>("UnityAdsScript");

        GameObject manager = Make("Manager");
        // Tagged GameManager although its behaviour is Manager. The Game scene's GameManager
        // behaviour sits on a separate root of that name.
        manager.tag = "GameManager";
        Manager m = manager.AddComponent<Manager>();
        Source(manager, null, false);
        m.pop = Clip("pop", 0.3f);
        m.Bite = Clip("chomp", 0.3f);
        m.Chunks = Clip("chunks", 0.5f);

        // Swimming fish that burst into parts when tapped.
        var part = new GameObject("FishPart");
        // One FishPart template, made an asset, is shared by all four Explode components, and each
        // of them scatters eight parts.
        Drawn(part);
        part.AddComponent<Rigidbody2D>();
        part.AddComponent<Destroy>();
        FishPart fishPart = part.AddComponent<FishPart>();
        Asset(part);
        for (int i = 0; i < 4; i++)
        {
            // Fish alternate sides and rise by 2 each: TitleFish1 at (-2, -3), TitleFish2 at (2,
            // -1), TitleFish3 at (-2, 1) and TitleFish4 at (2, 3), all at z -1.
            GameObject fish = At("TitleFish" + (i + 1), i % 2 == 0 ? -2f : 2f, -3f + i * 2f, -1f);
            Drawn(fish);
            fish.AddComponent<BoxCollider>();
            // Fish on the left get SwimRight and fish on the right get SwimLeft. Speed grows by
            // 0.5 per fish, from 1 to 2.5.
            if (i % 2 == 0) fish.AddComponent<SwimRight>().speed = 1f + i * 0.5f;
            else fish.AddComponent<SwimLeft>().speed = 1f + i * 0.5f;
            Explode explode = fish.AddComponent<Explode>();
            explode.fishPart = fishPart;
            explode.totalParts = 8;
            fish.AddComponent<RandomSprite>().spriteName = "Textures/TitleFish";
            // Add on the same path reuses the Eye that Drawn's Make has already created.
            Drawn(At("TitleFish" + (i + 1) + "/Eye", 0.3f, 0.1f));
            Add<Blink>("TitleFish" + (i + 1) + "/Eye");
        }
    }

    static void Camera()
    {
        // Tagged MainCamera, which Play.Tap needs to turn world points into screen points.
        GameObject cam = At("Main Camera", 0, 0, -10f);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
    }

    // ---- build index 1 ----

    static void Game()
    {
        Camera();

        // Place: the island's beach at the sea view, the coast where the fish are.
        At("Place/Beach", 13.75f, 0);
        // Beach sits beside Coast under Place, 13.75 to the right.
        Make("Place/Beach/BG");
        // Coast's children are created in this order, which fixes their sibling indices.
        foreach (string child in new[] { "BG", "Bg_Cloud", "Boat_Fisher", "slotmachine", "Island", "Wave", "FishsAppear", "InstansFish", "Bone" })
            Make("Place/Coast/" + child);
        foreach (string bg in new[] { "BG_Sea", "BG_Sky", "BG_etc", "Ground_1", "Ground_2", "Water_Top" })
            Drawn(Make("Place/Coast/BG/" + bg));
        Add<Animator>("Place/Coast/BG/BG_Sea").enabled = false;

        Bg_Controll clouds = Add<Bg_Controll>("Place/Coast/Bg_Cloud");
        // Both clouds are root objects marked as assets rather than children of Bg_Cloud. They are
        // handed to Bg_Controll as references.
        clouds.Cloud1 = Asset(Drawn(At("Cloud_1", 1f, 4f, 1f)).gameObject);
        clouds.Cloud2 = Asset(Drawn(At("Cloud_2", 2.5f, 3.5f, 1f)).gameObject);

        At("Place/Coast/Boat_Fisher", -1f, 4.2f, -4f);
        Add<Animator>("Place/Coast/Boat_Fisher/Blow_Anim");
        foreach (string part in new[] { "Fisher_0000", "Fishing line_0000", "Fishing hook_0000" })
            Drawn(Make("Place/Coast/Boat_Fisher/Blow_Anim/" + part));
        Appear_Blow blow = Add<Appear_Blow>("Place/Coast/Boat_Fisher");
        blow.ItemlifeGage = Add<Image>("Canvas/FisherHP/Gage");
        blow.FoodlifeGage = Add<Image>("Canvas/FoodTool/Fill/Gage");
        // The mask is taken by layer name, the layer Tappable gives every fish through FishLayer.
        blow.mask = LayerMask.GetMask("Fishs");

        GameObject slot = At("Place/Coast/slotmachine", -1.8f, 2.2f, -1f);
        // The looping reels source is added before SlotMachine, so its RequireComponent finds this
        // source instead of adding an empty one, and Roll plays these reels.
        Source(slot, Clip("reels", 1f), true);
        slot.AddComponent<SlotMachine>();
        // Five dim lamps are made in order, so child index k is Lamp(k+1). Roll dims the child at
        // the new stockcount, so spending a coin from 3 to 2 dims Lamp3.
        for (int i = 0; i < 5; i++)
            Drawn(At("Place/Coast/slotmachine/Stock/Lamp" + (i + 1), -0.6f + i * 0.3f, -0.6f)).color = new Color(0.3f, 0.3f, 0.3f);
        // Reel1 to Reel3 are the names Spin looks up, at x -0.4, 0 and 0.4.
        for (int i = 0; i < 3; i++)
            Drawn(At("Place/Coast/slotmachine/Reel" + (i + 1), -0.4f + i * 0.4f, 0));
        GameObject lever = At("Place/Coast/slotmachine/Lever", 0.8f, 0, -0.5f);
        Drawn(lever);
        lever.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.8f, 0.2f);
        lever.AddComponent<Animator>();
        lever.AddComponent<RollingButton>().smh = slot.GetComponent<SlotMachine>();

        // Spawners: the fish prefab, how many at once, every how many seconds, how many in all.
        var shark = Fish("Shark", "Shark", 1.2f, -3.5f);
        // Only the shark gets an Animation with a two-second Swim clip and an
        // AnimationFinishEventTrigger.
        var swim = new AnimationClip { length = 2f };
        shark.AddComponent<Animation>().AddClip(swim, "Swim");
        shark.AddComponent<AnimationFinishEventTrigger>();
        // Seventeen spawners: four blow kinds, the shark, and Fish_FishA to Fish_FishL, with
        // Yellow reusing Appear_BlowNormal. Each letter's type is found by name in Appear_FishA's
        // assembly. Its fish sits in rows of four, 1.2 apart: index i gives x = -1.8 + (i % 4) *
        // 1.2 and y = -2 - (i / 4) * 1.2, so FishF (i = 5) is at (-0.6, -3.2). Only Fish_FishA of
        // the letters starts active, so six spawners run at first.
        var spawners = new (string name, Type type, GameObject fish)[]
        {
            ("Fish_BlowNormal", typeof(Appear_BlowNormal), Fish("BlowNormal", "BlowFish", -1.8f, -1f)),
            ("Fish_BlowRed", typeof(Appear_BlowRed), Fish("BlowRed", "BlowFishRed", -0.6f, -1f)),
            ("Yellow", typeof(Appear_BlowNormal), Fish("BlowYellow", "Yellow", 0.6f, -1f)),
            ("Fish_Uni", typeof(Appear_Uni), Fish("Uni", "Uni", 1.8f, -1f)),
            ("Fish_Shark", typeof(Appear_Shark), shark),
        }.Concat("ABCDEFGHIJKL".Select((c, i) => ("Fish_Fish" + c, typeof(Appear_FishA).Assembly.GetType("Appear_Fish" + c),
            Fish("Fish" + c, "Fish" + c, -1.8f + i % 4 * 1.2f, -2f - i / 4 * 1.2f))));
        foreach ((string name, Type type, GameObject fish) s in spawners)
        {
            Component spawner = Make("Place/Coast/FishsAppear/" + s.name).AddComponent(s.type);
            // Appear_Shark names its prefab field shark, and the others name it obj. Set throws if
            // the field is missing.
            Set(spawner, s.type == typeof(Appear_Shark) ? "shark" : "obj", s.fish);
            Set(spawner, "max", 3);
            Set(spawner, "appearTime", 3f);
            Set(spawner, "total", 50);
            // Cast to LayerMask so the boxed value has the field's type; FieldInfo.SetValue does
            // not turn an int into a LayerMask.
            Set(spawner, "mask", (LayerMask)LayerMask.GetMask("Fishs"));
            // The bait levels bring in the rarer fish.
            spawner.gameObject.SetActive(!s.name.StartsWith("Fish_Fish") || s.name == "Fish_FishA");
        }

        // The game's controller and the HUD texts it fills.
        GameManager gm = Add<GameManager>("GameManager");
        gm.levelText = Label("Canvas/FisherManLevel/Text", "1");
        gm.levelText2 = Label("Canvas/Zukan/Level", "1");
        gm.levelText3 = Label("Canvas/Book/Level", "1");
        gm.scoreText = Label("Canvas/Score/Text", "");
        gm.mixer = mixer;
        gm.currentGameState = GameState.FOOD_NONE;

        // Canvas runs last, after Appear_Blow already holds its two gage Images.
        Canvas();
    }

    static void Canvas()
    {
        // TutoMenu sits on the Canvas root itself.
        Add<TutoMenu>("Canvas");
        At("Canvas/Book", 1325f, 0);
        Make("Canvas/Book/btn_next", false);
        Make("Canvas/Book/btn_prev", false);
        foreach (var (button, text) in new[] { ("List_Button", "エサ"), ("Place_Button", "沖へ"), ("Item_Button", "道具"), ("Zukan_Button", "図鑑"), ("Book_Button", "日記") })
        {
            Add<Button>("Canvas/Button/" + button);
            Label("Canvas/Button/" + button + "/Text", text);
            // Hidden last, because the Add two lines above had switched the button on.
            Make("Canvas/Button/" + button, false);
        }
        Add<Toggle>("Canvas/Config");
        Make("Canvas/Config", false);
        At("Canvas/ConfigPanel", 1300f, 0);
        // One slider for each sound channel.
        foreach (string channel in new[] { "BGM", "SE", "SeaSound", "SlotSound" })
            Add<Slider>("Canvas/ConfigPanel/" + channel + "/Slider");
        Add<Toggle>("Canvas/ConfigPanel/Mute");
        At("Canvas/ConfigPanel2", 1300f, 0);
        Add<SoundConfig>("Canvas/ConfigPanel2");
        At("Canvas/HelpWindow", 1300f, 0);
        Panel("Canvas/FadeBlack", 0f);
        Panel("Canvas/FadeBlack2", 0.8f).gameObject.SetActive(false);
        Panel("Canvas/FadeBlack3", 0f);
        Add<Image>("Canvas/FisherHP/Gage").color = Color.red;
        Label("Canvas/FisherHP/Hp", "");
        Label("Canvas/NextLevel/level", "");

        // Bait: the panel's sources hand out copies; the food cell feeds FoodMix above it.
        At("Canvas/Food", 640f, 0);
        // node[5] is the digit after Node0, so Node01 gives ItemFood01 and Node02B gives
        // ItemFood02. With keepName the copies keep exactly those names.
        foreach (string node in new[] { "Node01", "Node02B", "Node03", "Node04", "Node05" })
            Cell("Canvas/Food/Content/" + node, DragAndDropCell.CellType.UnlimitedSource, "ItemFood0" + node[5], true);
        // Node02B is built and filled like the others, then hidden.
        Make("Canvas/Food/Content/Node02B", false);
        // FoodMix gets the same Fill/Gage Image that Appear_Blow holds as FoodlifeGage.
        Add<FoodMix>("Canvas/FoodTool").FoodlifeGage = Add<Image>("Canvas/FoodTool/Fill/Gage");
        // A DropOnly cell that starts with an empty Item_non copy.
        Cell("Canvas/FoodTool/FOOD_USED/Sheet/Cell", DragAndDropCell.CellType.DropOnly);

        // The Game scene builds its own GameEndWindow, turned edge-on as in Title.
        Make("Canvas/GameEndWindow").transform.localRotation = Quaternion.Euler(0, 90, 0);
        Label("Canvas/GameEndWindow/Text", "ゲームを終了しますか？");

        // Inventory and tool: two DummyControlUnit roots, crafting under the inventory.
        At("Canvas/Inventory", 740f, 0);
        Add<DummyControlUnit>("Canvas/Inventory");
        // Twenty Swap cells, Cell01 to Cell20, each starting with an Item_non copy.
        for (int i = 1; i <= 20; i++)
            Cell("Canvas/Inventory/ITEM_GET/Sheet/Cell" + i.ToString("00"), DragAndDropCell.CellType.Swap);
        Add<ItemMix>("Canvas/Inventory/ITEM_MIX");
        // Three Swap cells, Cell_1_Mix to Cell_3_Mix, under ITEM_MIX.
        for (int i = 1; i <= 3; i++)
            Cell("Canvas/Inventory/ITEM_MIX/Sheet/Cell_" + i + "_Mix", DragAndDropCell.CellType.Swap);
        At("Canvas/ItemTool", -144f, 886f);
        // Scaled to 0.45 in x and y; Make leaves the position that At gave it.
        Make("Canvas/ItemTool").transform.localScale = new Vector3(0.45f, 0.45f, 1f);
        Add<DummyControlUnit>("Canvas/ItemTool");
        Cell("Canvas/ItemTool/ITEM_USED/Sheet/Cell", DragAndDropCell.CellType.DragOnly);
        At("Canvas/TrashBox", -600f, 0);
        Cell("Canvas/TrashBox/Sheet/box_cell", DragAndDropCell.CellType.Swap);

        At("Canvas/LevelAlart", 1778f, 143f);
        // Built inactive. Each is the last call for its path, so none is switched back on.
        foreach (string hidden in new[] { "LoadError", "NewAlart2", "NewAlart4", "NewAlart5", "NewAlart5B", "RewardBubble", "tuto1", "tuto2", "tuto3" })
            Make("Canvas/" + hidden, false);
        At("Canvas/RewardSwitch", 740f, 0);
        Label("Canvas/StartGame/Text", "");
        Make("Canvas/StartGame", false);
        Label("Canvas/SystemSpeech/Text", "");
        Make("Canvas/SystemSpeech", false);
        // tuto0 alone of the tutorial steps starts active at the origin; tuto1 to tuto3 are
        // hidden, and tuto4 and tuto5 sit at x -1176.
        Make("Canvas/tuto0");
        At("Canvas/tuto4", -1176f, 0);
        At("Canvas/tuto5", -1176f, 0);

        // The encyclopedia: a dark node per fish until it is caught.
        At("Canvas/Zukan", 740f, 0);
        // Seventeen nodes, Node01 to Node05 and NodeA to NodeL. Each has a dark grey background, a
        // black Icon and an empty GetScore label.
        foreach (string node in new[] { "01", "02", "03", "04", "05" }.Concat("ABCDEFGHIJKL".Select(c => c.ToString())))
        {
            string path = "Canvas/Zukan/Content/Node" + node;
            Add<Image>(path).color = new Color(0.2f, 0.2f, 0.2f);
            Add<Image>(path + "/Icon").color = Color.black;
            Label(path + "/GetScore", "");
        }
    }
}
