/*
 * Assembles the Laboratory prefab and holds the helpers its screen builders share. Create builds
 * the cell and order-info prefabs first. Then, inside Prefab.Create, it builds a root carrying
 * GameManager, ScreenHandler, CommonUIProvider and DailyMusicComponent, plus the day title panel
 * and the four screens, each provider registered on ScreenHandler. Every component field is filled
 * by PrefabTools.Set, which finds the field by name through reflection, so a renamed or missing
 * field throws ArgumentException while the prefab is built. Node places children in their parent's
 * local space, and CargoDelivery with StartRoot builds the animated delivery pieces together with
 * fixed copies of their starting points.
 */
using System.Collections.Generic;
using Assets.CodeBase.Gameplay.Effects;
using Assets.CodeBase.Gameplay.Laboratory;
using Assets.CodeBase.Infrastructure.Services.Audio;
using CodeBase.Gameplay.Gibromedator;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Prefabs
{
    /// <summary>
    /// The Laboratory prefab: the GameManager with its four screens. Each screen object holds its
    /// provider and the components the provider gets; everything shown on a screen is under its
    /// "...View" child, which the provider hides when the screen closes.
    /// </summary>
    public static partial class LaboratoryPrefab
    {
        /// <summary>
        /// Both prefabs are built before and outside the Laboratory callback and reach the screens
        /// only as references. The cell prefab goes to the Punnett table and the order info prefab
        /// to the child aquarium's order panel.
        /// </summary>
        public static GameObject Create(GameConfig config, GlobalAudioLibrary audio)
        {
            PennetTableIcon cellPrefab = PennetCellPrefab.Create().GetComponent<PennetTableIcon>();
            FishOrderInfo orderInfoPrefab = FishOrderInfoPrefab.Create(config).GetComponent<FishOrderInfo>();

            return Prefab.Create(() =>
            {
                GameObject root = new GameObject("Laboratory",
                    typeof(GameManager), typeof(ScreenHandler), typeof(CommonUIProvider), typeof(DailyMusicComponent));
                Transform t = root.transform;
                GameManager gameManager = root.GetComponent<GameManager>();
                ScreenHandler screenHandler = root.GetComponent<ScreenHandler>();

                gameManager.Set("_dailyMusic", root.GetComponent<DailyMusicComponent>());
                root.GetComponent<CommonUIProvider>().Set("DayTitlePanel", CreateDayTitlePanel(t));

                // ScreenHandler is fetched before the screens are built because the child
                // aquarium's back button needs it to switch screens. The shared SeaBackground sits
                // under the root, while each screen has its own SeaBackgroundRoot.
                screenHandler
                    .Set("_seaBackgroundTransform", t.Child("SeaBackground").transform)
                    .Set("LaboratoryScreenProvider", CreateLaboratoryScreen(t, gameManager))
                    .Set("HybrymiodatorScreenProvider", CreateHybrymiodatorScreen(t, config, gameManager, cellPrefab))
                    .Set("ParentAquariumScreenProvider", CreateParentAquariumScreen(t))
                    .Set("ChildAquariumScreenProvider",
                        CreateChildAquariumScreen(t, gameManager, screenHandler, orderInfoPrefab, audio));
                return root;
            });
        }

        private static DayTitlePanel CreateDayTitlePanel(Transform root)
        {
            // The title's canvas group starts inactive, with the first day's title as its initial
            // text.
            GameObject panel = root.Child("DayTitlePanel", true, typeof(RectTransform), typeof(DayTitlePanel));
            GameObject canvasGroup = panel.transform.Child("DayTitleCanvasGroup", false, typeof(RectTransform), typeof(CanvasGroup));

            return panel.GetComponent<DayTitlePanel>()
                .Set("_panelCanvasGroup", canvasGroup.GetComponent<CanvasGroup>())
                .Set("_text", Text(canvasGroup.transform, "DayTitleText", "День 1", Vector3.zero));
        }

        private static LaboratoryScreenProvider CreateLaboratoryScreen(Transform root, GameManager gameManager)
        {
            LaboratoryScreenProvider provider = Screen<LaboratoryScreenProvider>(root, "Laboratory", out Transform view,
                typeof(LaboratoryAnimator), typeof(LaboratoryFishSpawner));

            // The links sit left, bottom-centre and right in the view, each leading to the screen
            // named by its ScreenType.
            Link(view, "HybrymiodatorLink", new Vector3(-4.5f, 1f, 0f), ScreenType.Hybrymiodator);
            Link(view, "ParentAquariumLink", new Vector3(0f, -1.5f, 0f), ScreenType.ParentAquarium);
            Link(view, "ChildAquariumLink", new Vector3(4.5f, 1f, 0f), ScreenType.ChildAquarium);
            TextButton(view, "ExitButton", "Выход", new Vector3(7.5f, 4.2f, 0f)).onClick.AddListener(gameManager.ExitGame);

            provider.GetComponent<LaboratoryFishSpawner>()
                .Set("_parentAquaSpawnTarget", Node(view, "ParentAquaSpawnTarget", new Vector3(0f, -3.5f, 0f)).transform)
                .Set("_parentAquaFishRoot_1", Node(view, "LabFishRoot_1", new Vector3(-0.8f, -1.5f, 0f)).transform)
                .Set("_parentAquaFishRoot_2", Node(view, "LabFishRoot_2", new Vector3(0.8f, -1.5f, 0f)).transform)
                .Set("_hybrymedatorFishRoot_1", Node(view, "LabHybryWindowRoot_1", new Vector3(-5.2f, 1.6f, 0f)).transform)
                .Set("_hybrymedatorFishRoot_2", Node(view, "LabHybryWindowRoot_2", new Vector3(-3.8f, 1.6f, 0f)).transform);

            LaboratoryAnimator animator = provider.GetComponent<LaboratoryAnimator>();
            // The cargo transform is discarded because this screen puts no slots on its cargo. All
            // three pieces sit at x 6.5, with the tube at y 0.5.
            Animation cargoIn = CargoDelivery(animator, view, "Lab", 6.5f, 0.5f, out _);
            cargoIn.clip = new AnimationClip { name = "CargoIn", length = 1.5f };
            animator.Set("_cargoInAnimation", cargoIn);
            return provider;
        }

        private static ParentAquariumScreenProvider CreateParentAquariumScreen(Transform root)
        {
            ParentAquariumScreenProvider provider =
                Screen<ParentAquariumScreenProvider>(root, "ParentAquarium", out Transform view);

            Link(view, "ParentAquariumBackLink", new Vector3(-7.5f, 4.2f, 0f), ScreenType.Laboratory);
            // This screen adds no extra components, and its two fish roots are assigned directly
            // rather than through Set.
            provider.FishRoot_1 = Node(view, "FishRoot_1", new Vector3(-2.5f, 0.5f, 0f)).transform;
            provider.FishRoot_2 = Node(view, "FishRoot_2", new Vector3(2.5f, -0.5f, 0f)).transform;
            return provider;
        }

        /// <summary>
        /// The screen object "{name}Screen" with its provider first, then the given components; its
        /// view "{name}View" holding the sea background's root.
        /// </summary>
        private static T Screen<T>(Transform root, string name, out Transform view, params System.Type[] components)
            where T : ScreenProvider
        {
            // The provider type is passed to the GameObject constructor, so it exists before the
            // extra components and GetComponent<T> finds it. The view is created active, and
            // SeaBackgroundRoot is its first child.
            GameObject screen = root.Child(name + "Screen", true, typeof(T));
            foreach (System.Type component in components)
                screen.AddComponent(component);

            view = screen.transform.Child(name + "View").transform;
            return screen.GetComponent<T>()
                .Set("_seaBackgroundRoot", view.Child("SeaBackgroundRoot").transform)
                .Set("_screenObjects", new List<GameObject> { view.gameObject });
        }

        private static GameObject Node(Transform parent, string name, Vector3 localPosition, bool active = true,
            params System.Type[] components)
        {
            // Child parents with worldPositionStays false, so the position set next is relative to
            // the parent. A node made inactive hides its whole subtree.
            GameObject node = parent.Child(name, active, components);
            node.transform.localPosition = localPosition;
            return node;
        }

        /// <summary>
        /// The cargo delivery under the view: its Animation, and a tube, cargo and hand at x, each set
        /// with its start root on the component that puts them back.
        /// </summary>
        private static Animation CargoDelivery(Component mover, Transform view, string prefix, float x, float tubeY,
            out Transform cargo)
        {
            // The delivery node sits at the view's origin and owns the Animation. With x = 6.5 and
            // tubeY = 0.5, the tube is at (6.5, 0.5), the cargo at (6.5, -1.5) and the hand at
            // (6.5, 3). The start roots live under the view rather than the delivery, so animating
            // the delivery leaves them in place.
            GameObject delivery = Node(view, prefix + "CargoDelivery", Vector3.zero, true, typeof(Animation));
            Transform tube = Node(delivery.transform, prefix + "Tube", new Vector3(x, tubeY, 0f)).transform;
            cargo = Node(delivery.transform, prefix + "Cargo", new Vector3(x, -1.5f, 0f)).transform;
            Transform hand = Node(delivery.transform, prefix + "Hand", new Vector3(x, 3f, 0f)).transform;

            mover
                .Set("_tubeTransform", tube)
                .Set("_tubeStartRoot", StartRoot(view, tube))
                .Set("_cargoTransform", cargo)
                .Set("_cargoStartRoot", StartRoot(view, cargo))
                .Set("_handTransform", hand)
                .Set("_handStartRoot", StartRoot(view, hand));
            return delivery.GetComponent<Animation>();
        }

        /// <summary>
        /// A fixed point under the view where an animated transform starts.
        /// </summary>
        private static Transform StartRoot(Transform view, Transform animated)
        {
            // Copies the world position, so the animated transform must already be parented and
            // placed; the root's name adds a StartRoot suffix.
            Transform startRoot = view.Child(animated.name + "StartRoot").transform;
            startRoot.position = animated.position;
            return startRoot;
        }

        private static CursorChecker Link(Transform parent, string name, Vector3 localPosition, ScreenType target)
        {
            // The hover light child, named after the link with a Light suffix, starts inactive and
            // goes to CursorChecker along with the target screen.
            GameObject link = Node(parent, name, localPosition, true, typeof(PolygonCollider2D), typeof(CursorChecker));
            return link.GetComponent<CursorChecker>()
                .Set("_transitionScreenType", target)
                .Set("_onMouseEnterLight", link.transform.Child(name + "Light", false));
        }

        private static Button TextButton(Transform parent, string name, string label, Vector3 localPosition, bool active = true)
        {
            GameObject button = Node(parent, name, localPosition, active, typeof(RectTransform), typeof(Button));
            // The label child, named with a Text suffix, sits at the button's centre; pass active
            // false for buttons that stay hidden until later.
            Text(button.transform, name + "Text", label, Vector3.zero);
            return button.GetComponent<Button>();
        }

        private static TextMeshProUGUI Text(Transform parent, string name, string text, Vector3 localPosition)
        {
            TextMeshProUGUI label = Node(parent, name, localPosition, true, typeof(RectTransform), typeof(TextMeshProUGUI))
                .GetComponent<TextMeshProUGUI>();
            label.text = text;
            return label;
        }

        private static Image Icon(Transform parent, string name, Vector3 localPosition) =>
            Node(parent, name, localPosition, true, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
    }
}
