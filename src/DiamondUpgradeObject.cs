/*
 * Plain data asset, made from the editor's Create menu, describing one diamond offer with its ids,
 * name, description, price, diamond amount and a set of boolean offer-type flags.
 */
using UnityEngine;

[System.Serializable]
[CreateAssetMenu(fileName = "ShopObjects/DiamondObjects/NewLevelObject", menuName = "Create DiamondObject", order = 1)]
public class DiamondUpgradeObject : ScriptableObject
{
    public int DiamondId;
    public string StoreId;
    public string DiamondName;
    public string Description;
    public float Price;
    public int DiamondAmount;
    public bool IsVideoAd;
    public bool IsRate;
    public bool IsFBlike;
    public bool IsTWtweet;
    public bool IsSpecial;
}
