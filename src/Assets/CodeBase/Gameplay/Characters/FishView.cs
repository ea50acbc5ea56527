/*
 * Keeps a fish's look and price on its view component. FishSkin bundles a phenotype color, a sell
 * cost and five part sprites. SaveSkin snapshots the current renderers and values into a FishSkin,
 * and SetSkin applies one back, so the two round-trip. FishColorScheme groups tints for the fins
 * and tail.
 */
using UnityEngine;

namespace Assets.CodeBase.Gameplay.Characters
{
    /// <summary>
    /// Sprite is a class, so the struct holds references: a saved skin shares its sprite assets
    /// with the fish it came from.
    /// </summary>
    public struct FishSkin
    {
        public Color SkinPhenotype;
        public int SkinSellCost;

        public Sprite BodySprite;
        public Sprite TailSprite;
        public Sprite TopFinSprite;
        public Sprite DownBackFinSprite;
        public Sprite DownFrontFinSprite;
    }

    public struct FishColorScheme
    {
        public Color TopFinColor;
        public Color DownFinColor;
        public Color TailColor;
    }

    public class FishView : MonoBehaviour
    {
        public Color Phenotype { get; private set; }
        public int SellCost { get; private set; }

        [SerializeField] SpriteRenderer _bodyRend;
        [SerializeField] SpriteRenderer _tailRend;
        [SerializeField] SpriteRenderer _topFinRend;
        [SerializeField] SpriteRenderer _downBackFinRend;
        [SerializeField] SpriteRenderer _downFrontFinRend;

        public FishSkin SaveSkin()
        {
            FishSkin fishSkin = new FishSkin
            {
                SkinPhenotype = Phenotype,
                SkinSellCost = SellCost,
                BodySprite = _bodyRend.sprite,
                TailSprite = _tailRend.sprite,
                TopFinSprite = _topFinRend.sprite,
                DownBackFinSprite = _downBackFinRend.sprite,
                DownFrontFinSprite = _downFrontFinRend.sprite
            };

            return fishSkin;
        }

        /// <summary>
        /// Phenotype and SellCost change only here. Until a skin is set they keep their defaults: a
        /// transparent black color and a cost of zero.
        /// </summary>
        public void SetSkin(FishSkin skin)
        {
            Phenotype = skin.SkinPhenotype;
            SellCost = skin.SkinSellCost;

            _bodyRend.sprite = skin.BodySprite;
            _tailRend.sprite = skin.TailSprite;
            _topFinRend.sprite = skin.TopFinSprite;
            _downBackFinRend.sprite = skin.DownBackFinSprite;
            _downFrontFinRend.sprite = skin.DownFrontFinSprite;
        }
    }
}
