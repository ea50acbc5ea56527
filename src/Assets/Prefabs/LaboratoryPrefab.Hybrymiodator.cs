/*
 * Builds the Hybrymiodator screen and hands each part to its component through Set. The parts are
 * a back link, the stick, the Punnett table with its select area and size buttons, a fish info
 * panel, a coin panel, two fish spawn points with start targets, and two particle systems.
 * HybromidatorFasade receives the table, select area, stick button and both controllers, and the
 * stick button's click goes to it. The stick controller holds a separate event that calls the
 * GameManager. FirstTwoGeneDay sets the day for both the select area and the coin panel.
 */
using Assets.CodeBase.Gameplay.Gibromedator;
using Assets.CodeBase.Infrastructure.Services.Economy;
using CodeBase.Gameplay.Gibromedator;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Assets.Prefabs
{
    public static partial class LaboratoryPrefab
    {
        /// <summary>
        /// Shared by SelectArea and CoinPanelHandler, so changing it moves the day for both
        /// together.
        /// </summary>
        private const int FirstTwoGeneDay = 3;

        private static HybrymiodatorScreenProvider CreateHybrymiodatorScreen(Transform root, GameConfig config,
            GameManager gameManager, PennetTableIcon cellPrefab)
        {
            HybrymiodatorScreenProvider provider = Screen<HybrymiodatorScreenProvider>(root, "Hybrymiodator", out Transform view,
                typeof(HybryFishSpawner), typeof(HybryAnimationComponent), typeof(HybromidatorFasade), typeof(CoinPanelHandler));
            GameObject screen = provider.gameObject;

            Link(view, "HybrymiodatorBackLink", new Vector3(-7.5f, 4.2f, 0f), ScreenType.Laboratory);

            GameObject stick = Node(view, "HybroStick", new Vector3(6f, -2.5f, 0f), true,
                typeof(RectTransform), typeof(Button), typeof(Animator), typeof(HybroStickController));
            Button stickButton = stick.GetComponent<Button>();
            // A fresh UnityEvent whose only listener is the GameManager handler; the stick
            // controller receives it as _onStickButtonClick.
            UnityEvent onStickSuccess = new UnityEvent();
            onStickSuccess.AddListener(gameManager.OnHybrymedatorActivatedButtonPressed);
            HybroStickController stickController = stick.GetComponent<HybroStickController>()
                .Set("_stickAnimator", stick.GetComponent<Animator>())
                .Set("_stickButton", stickButton)
                .Set("_lampObject", stick.transform.Child("Lamp"))
                .Set("_onStickButtonClick", onStickSuccess);

            // The table is 400 by 400 in RectTransform size at the view's origin. Cells go under
            // the Cells child, which PennetTable gets as its container.
            GameObject table = Node(view, "PennetTable", Vector3.zero, true,
                typeof(RectTransform), typeof(PennetTable), typeof(GridLayoutGroup), typeof(AreaController));
            RectTransform tableRect = table.GetComponent<RectTransform>();
            tableRect.sizeDelta = new Vector2(400f, 400f);
            Transform cells = table.transform.Child("Cells", true, typeof(RectTransform)).transform;

            // The select area starts inactive inside its own shake root, and SelectArea gets its
            // frame Image and a red error colour.
            GameObject shakeRoot = table.transform.Child("SelectAreaShakeRoot", true, typeof(RectTransform));
            GameObject area = shakeRoot.transform.Child("SelectArea", false, typeof(RectTransform), typeof(Image), typeof(SelectArea));
            SelectArea selectArea = area.GetComponent<SelectArea>()
                .Set("_dayNumberToOpenMechanic", FirstTwoGeneDay)
                .Set("_selfRectTransform", area.GetComponent<RectTransform>())
                .Set("_areaFrameImage", area.GetComponent<Image>())
                .Set("_errorImageColor", Color.red);

            AreaController areaController = table.GetComponent<AreaController>()
                .Set("_selectArea", selectArea)
                .Set("_stickController", stickController);
            for (int size = 2; size <= 4; size++)
            {
                // A for loop shares one variable across all iterations, so the lambda captures
                // this per-iteration copy. Without it, every button would call ChangeSize(5), the
                // value left after the loop. The buttons sit 60 units apart: 2x2 at x 0, 3x3 at 60
                // and 4x4 at 120.
                int buttonSize = size;
                TextButton(area.transform, $"Size{size}Button", $"{size}x{size}", new Vector3(60f * (size - 2), 40f, 0f))
                    .onClick.AddListener(() => areaController.ChangeSize(buttonSize));
            }

            table.GetComponent<PennetTable>()
                .Set("_selectArea", selectArea)
                .Set("_selfRectTransform", tableRect)
                .Set("_grid", table.GetComponent<GridLayoutGroup>())
                .Set("_container", cells)
                .Set("_iconCellPrefab", cellPrefab)
                .Set("_infoPanel", CreateFishInfoPanel(view, config))
                .Set("_globalFishConfig", config.GlobalFishConfig);

            // Same place and setup as the child aquarium's coin panel, but enabled from
            // FirstTwoGeneDay instead of day 1.
            GameObject coinsPanel = Node(view, "HybryCoinsPanel", new Vector3(6.5f, 4.2f, 0f), false, typeof(RectTransform));
            CoinPanelHandler coins = screen.GetComponent<CoinPanelHandler>()
                .Set("_dayNumberToEnable", FirstTwoGeneDay)
                .Set("_panel", coinsPanel)
                .Set("_coinsText", Text(coinsPanel.transform, "HybryCoinsText", "0", Vector3.zero))
                .Set("_noMoneyColor", Color.red);

            // Each start target is 2.5 units left of its fish root, at the same height.
            screen.GetComponent<HybryFishSpawner>()
                .Set("FishRoot_1", Node(view, "HybryFishRoot_1", new Vector3(-6f, 2f, 0f)).transform)
                .Set("FishStartTarget_1", Node(view, "HybryFishStartTarget_1", new Vector3(-8.5f, 2f, 0f)).transform)
                .Set("FishRoot_2", Node(view, "HybryFishRoot_2", new Vector3(-6f, -1.5f, 0f)).transform)
                .Set("FishStartTarget_2", Node(view, "HybryFishStartTarget_2", new Vector3(-8.5f, -1.5f, 0f)).transform);

            screen.GetComponent<HybryAnimationComponent>().Set("_enableHybrydatorParticles", new[]
            {
                Node(view, "EnableParticles_1", new Vector3(-3f, 3f, 0f), true, typeof(ParticleSystem)).GetComponent<ParticleSystem>(),
                Node(view, "EnableParticles_2", new Vector3(3f, 3f, 0f), true, typeof(ParticleSystem)).GetComponent<ParticleSystem>(),
            });

            // The facade receives the same SelectArea, Button and controller instances wired
            // above, so all of them act on one table.
            HybromidatorFasade fasade = screen.GetComponent<HybromidatorFasade>()
                .Set("_pennetTable", table.GetComponent<PennetTable>())
                .Set("_selectArea", selectArea)
                .Set("_stickButton", stickButton)
                .Set("HybroStickController", stickController)
                .Set("AreaController", areaController);
            stickButton.onClick.AddListener(fasade.OnStickPressed);

            return provider
                .Set("HybromidatorFasade", fasade)
                .Set("HybryCoinPanelHandler", coins);
        }

        /// <summary>
        /// Builds the info panel handed to PennetTable. Its FishInfo content starts inactive with
        /// empty texts, the tail icon to the left and the two fin icons just above and below the
        /// centre.
        /// </summary>
        private static FishInfoPanel CreateFishInfoPanel(Transform view, GameConfig config)
        {
            GameObject infoPanel = Node(view, "FishInfoPanel", new Vector3(5.5f, 1.5f, 0f), true,
                typeof(RectTransform), typeof(FishInfoPanel));
            Transform info = infoPanel.transform.Child("FishInfo", false, typeof(RectTransform)).transform;

            return infoPanel.GetComponent<FishInfoPanel>()
                .Set("_globalFishConfig", config.GlobalFishConfig)
                .Set("_panel", info.gameObject)
                .Set("_genotypeText", Text(info, "FishInfoGenotype", "", new Vector3(0f, 1f, 0f)))
                .Set("_descriptionText", Text(info, "FishInfoDescription", "", new Vector3(0f, -1f, 0f)))
                .Set("_tailIcon", Icon(info, "FishInfoTailIcon", new Vector3(-0.5f, 0f, 0f)))
                .Set("_topFinIcon", Icon(info, "FishInfoTopFinIcon", new Vector3(0f, 0.3f, 0f)))
                .Set("_downFinIcon", Icon(info, "FishInfoDownFinIcon", new Vector3(0f, -0.3f, 0f)));
        }
    }
}
