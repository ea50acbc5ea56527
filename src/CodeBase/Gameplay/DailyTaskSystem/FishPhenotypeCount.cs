/*
 * Serializable entry pairing a phenotype colour with a fish count.
 */
using System;
using UnityEngine;

namespace CodeBase.Gameplay.DailyTaskSystem
{
    [Serializable]
    public class FishPhenotypeCount
    {
        public Color PhenotypeColor;
        public int Count;
    }
}
