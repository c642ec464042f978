using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gem store panel. Nothing is bought or granted here.
/// </summary>
public class InAppPurchaseManager : MonoBehaviour
{
    public Text gemsText;

    public void loadgemInfo()
    {
        gemsText.text = MasterDataSaver.nGems.ToString();
    }
}
