/*
 * Serializable player save state: a new game starts on day 1 with the given coins, screen index 0
 * and no completed dialogs.
 */
using System;
using System.Collections.Generic;

namespace Assets.CodeBase.Data
{
    [Serializable]
    public class PlayerProgress
    {
        public int ActiveScreenIndex;
        public int CurrentDayNum;
        public int CurrentCoins;
        public List<string> CompletedDialogs = new List<string>();

        public PlayerProgress(int startMoneyValue)
        {
            CurrentDayNum = 1;
            CurrentCoins = startMoneyValue;
        }
    }
}
