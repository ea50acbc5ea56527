/*
 * Builds the child aquarium screen. Each piece under its view is handed to a component field
 * through Set: a back button, a circle table holding the day buttons and the order panel, a coin
 * panel, a cargo delivery, fish slots and walking paths. The day buttons form a fixed cycle
 * through their listeners. Sending fish locks its own button and enables finishing the day;
 * finishing hides both buttons and shows the next-day button, which hides itself again. Roots and
 * Path lay out the numbered child nodes that ChildHandler and ChildMoveNavigator receive.
 */
using System.Collections.Generic;
using Assets.CodeBase.Gameplay.ChildAquarium;
using Assets.CodeBase.Infrastructure.Services.Audio;
using Assets.CodeBase.Infrastructure.Services.Economy;
using CodeBase.Gameplay.Gibromedator;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Prefabs
{
    /// <summary>
    /// The child aquarium lies at x &lt; 0, the cargo and the kitchen at x &gt;= 0: a fish's sale
    /// is counted when it crosses x = 0.
    /// </summary>
    public static partial class LaboratoryPrefab
    {
        private static ChildAquariumScreenProvider CreateChildAquariumScreen(Transform root, GameManager gameManager,
            ScreenHandler screenHandler, FishOrderInfo orderInfoPrefab, GlobalAudioLibrary audio)
        {
            ChildAquariumScreenProvider provider = Screen<ChildAquariumScreenProvider>(root, "ChildAquarium", out Transform view,
                typeof(ChildHandler), typeof(FishSeller), typeof(ChildMoveNavigator), typeof(ChildAquariumAnimator),
                typeof(CoinPanelHandler));
            GameObject screen = provider.gameObject;

            // The sound object starts inactive. Listeners run in the order they were added, so one
            // back click activates it, deactivates it again and only then switches to the
            // Laboratory screen.
            GameObject backClickSound = screen.transform.Child("BackButtonClickSound", false, typeof(PlaySoundComponent));
            backClickSound.GetComponent<PlaySoundComponent>()
                .Set("_clips", new List<AudioClip> { audio.UIButtonClick })
                .Set("_type", MyAudioType.SFX);
            Button backButton = TextButton(view, "ChildAquariumBackButton", "Назад", new Vector3(-7.5f, 4.2f, 0f));
            backButton.onClick.AddListener(() => backClickSound.SetActive(true));
            backButton.onClick.AddListener(() => backClickSound.SetActive(false));
            backButton.onClick.AddListener(() => screenHandler.SetScreen((int)ScreenType.Laboratory));

            // The table starts inactive, and so does everything on it, including the order panel.
            // Its Animation gets an empty one-second clip named CircleTableOn and is handed to
            // ChildAquariumAnimator further down.
            GameObject circleTable = Node(view, "CircleTable", new Vector3(1.5f, -3f, 0f), false, typeof(Animation));
            Animation circleTableAnimation = circleTable.GetComponent<Animation>();
            circleTableAnimation.clip = new AnimationClip { name = "CircleTableOn", length = 1f };
            Button sendFish = TextButton(circleTable.transform, "SendFishButton", "Отправить рыбок", new Vector3(-1f, 0f, 0f));
            Button dayFinish = TextButton(circleTable.transform, "DayFinishButton", "Завершить день", new Vector3(1f, 0f, 0f));
            // Created inactive at the table's centre, midway between the other two buttons at x =
            // -1 and x = 1; it appears only after the day is finished.
            Button nextDay = TextButton(circleTable.transform, "NextDayButton", "Следующий день", Vector3.zero, false);

            // The GameManager handler is added first, so it runs before the button states change
            // on the same click.
            sendFish.onClick.AddListener(gameManager.OnSendFishButtonPressed);
            sendFish.onClick.AddListener(() => sendFish.interactable = false);
            sendFish.onClick.AddListener(() => dayFinish.interactable = true);
            dayFinish.onClick.AddListener(gameManager.OnDayFinishButtonPressed);
            dayFinish.onClick.AddListener(() => sendFish.gameObject.SetActive(false));
            dayFinish.onClick.AddListener(() => dayFinish.gameObject.SetActive(false));
            dayFinish.onClick.AddListener(() => nextDay.gameObject.SetActive(true));
            nextDay.onClick.AddListener(gameManager.OnNextDayButtonPressed);
            nextDay.onClick.AddListener(() => nextDay.gameObject.SetActive(false));

            // Starts inactive; this handler gets day 1, while the Hybrymiodator screen's coin
            // panel gets FirstTwoGeneDay.
            GameObject coinsPanel = Node(view, "ChildAquaCoinsPanel", new Vector3(6.5f, 4.2f, 0f), false, typeof(RectTransform));
            CoinPanelHandler coins = screen.GetComponent<CoinPanelHandler>()
                .Set("_dayNumberToEnable", 1)
                .Set("_panel", coinsPanel)
                .Set("_coinsText", Text(coinsPanel.transform, "ChildAquaCoinsText", "0", Vector3.zero))
                .Set("_noMoneyColor", Color.red);

            FishSeller fishSeller = screen.GetComponent<FishSeller>();
            // The same clip object goes both to the delivery's Animation and to FishSeller.
            // CargoDelivery puts tube, cargo and hand at x = 5 with the tube at y = 1, and stores
            // their start roots on FishSeller.
            AnimationClip cargoOutClip = new AnimationClip { name = "CargoOut", length = 1.5f };
            Animation cargoOut = CargoDelivery(fishSeller, view, "Child", 5f, 1f, out Transform cargo);
            cargoOut.clip = cargoOutClip;
            fishSeller
                .Set("_cargoOutAnimation", cargoOut)
                .Set("_cargoOutClip", cargoOutClip);

            // With spacing 1.2 the three-fish slots sit 2.4, 1.2 and 0 units left of x = -4.5. The
            // six-fish set adds a second row at y -1.2 holding one slot. The cargo's ten slots use
            // spacing 0.3 and are children of the cargo transform, so they follow it.
            screen.GetComponent<ChildHandler>()
                .Set("UniversalRoot", Node(view, "UniversalRoot", Vector3.zero).transform)
                .Set("ThreeFishesChildRoots", Roots(view, "ThreeFishesChildRoots", new Vector3(-4.5f, 0f, 0f), 3, 1.2f))
                .Set("SixFishesChildRoots", Roots(view, "SixFishesChildRoots", new Vector3(-4.5f, 0.5f, 0f), 6, 1.2f))
                .Set("TenFishesChildRoots", Roots(view, "TenFishesChildRoots", new Vector3(-4.5f, 0.5f, 0f), 10, 1.2f))
                .Set("CargoChildRoots", Roots(cargo, "CargoChildRoots", new Vector3(0f, 0.2f, 0f), 10, 0.3f));

            // The cargo path runs from x = -0.5 to x = 5, so a fish walking it passes from the
            // aquarium side to the cargo side. The aquarium path stays at x = -4.5, and the
            // kitchen path is a single point.
            screen.GetComponent<ChildMoveNavigator>()
                .Set("PathToChildAquaTargets", Path(view, "PathToChildAquaTargets",
                    new Vector3(-4.5f, -4.5f, 0f), new Vector3(-4.5f, -2.5f, 0f)))
                .Set("PathToCargoTargets", Path(view, "PathToCargoTargets",
                    new Vector3(-0.5f, 2f, 0f), new Vector3(2.5f, 2.5f, 0f), new Vector3(5f, 1.5f, 0f)))
                .Set("PathToKitchenTargets", Path(view, "PathToKitchenTargets",
                    new Vector3(7.5f, -4.5f, 0f)));

            screen.GetComponent<ChildAquariumAnimator>().Set("_circleTableAnimation", circleTableAnimation);

            return provider
                .Set("CloseScreenButton", backButton)
                .Set("SendFishButton", sendFish)
                .Set("DayFinishButton", dayFinish)
                .Set("ChildAquaCoinPanelHandler", coins)
                .Set("OrderPanelWithIncome", CreateOrderPanel(circleTable.transform, orderInfoPrefab));
        }

        /// <summary>
        /// The order panel sits 2 units above the table's centre, so it shows and hides with the
        /// table. The day income node is active, but its inner panel holding the text +0 starts
        /// inactive. The order panel is its own order-info holder.
        /// </summary>
        private static OrderPanelWithIncome CreateOrderPanel(Transform circleTable, FishOrderInfo orderInfoPrefab)
        {
            GameObject orderPanel = Node(circleTable, "OrderPanel", new Vector3(0f, 2f, 0f), true,
                typeof(RectTransform), typeof(OrderPanelWithIncome));
            GameObject dayIncome = orderPanel.transform.Child("DayIncome", true, typeof(RectTransform), typeof(DayIncomeInfo));
            GameObject incomePanel = dayIncome.transform.Child("DayIncomePanel", false, typeof(RectTransform));

            DayIncomeInfo dayIncomeInfo = dayIncome.GetComponent<DayIncomeInfo>()
                .Set("_infoPanel", incomePanel.transform)
                .Set("_coinsCountText", Text(incomePanel.transform, "DayIncomeText", "+0", Vector3.zero));

            return orderPanel.GetComponent<OrderPanelWithIncome>()
                .Set("_orderInfoHolder", orderPanel.transform)
                .Set("_orderInfoPrefab", orderInfoPrefab)
                .Set("_dayIncomeInfo", dayIncomeInfo);
        }

        /// <summary>
        /// "{name}" at the given place with count children laid out in rows of five.
        /// </summary>
        private static Transform Roots(Transform parent, string name, Vector3 localPosition, int count, float spacing)
        {
            // Slot i goes to column i % 5 and row i / 5, centred on the middle column. For
            // example, with spacing 1.2, i = 7 lands at (0, -1.2) and is named "{name}_8". A count
            // of zero leaves an empty parent.
            Transform roots = Node(parent, name, localPosition).transform;
            for (int i = 0; i < count; i++)
                Node(roots, $"{name}_{i + 1}", new Vector3((i % 5 - 2) * spacing, -(i / 5) * spacing, 0f));
            return roots;
        }

        private static Transform Path(Transform parent, string name, params Vector3[] points)
        {
            // The path node sits at its parent's origin, so each point is a position in the
            // parent's space; nodes are numbered from 1 in point order.
            Transform path = Node(parent, name, Vector3.zero).transform;
            for (int i = 0; i < points.Length; i++)
                Node(path, $"{name}_{i + 1}", points[i]);
            return path;
        }
    }
}
