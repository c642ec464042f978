/*
 * Lets the player choose how many of the selected cards are daubed automatically, prices that
 * choice and an optional bingo finder in gems, and charges the gems before loading the loadingGui
 * scene. OnEnable reads the card count from CardSelection, and the increase and decrease buttons
 * then move the static toAutoDaub within its range, each change recomputing the cost and the
 * texts. A static reference to the panel, set in Awake, lets other code open it through
 * ActivateAutoDaubPanel. If gems run short, the purchase panel is shown instead of loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoDaubManager : MonoBehaviour {

    public GameObject autoDaubPanel;
    public Text nCardToAutoDubText;
    public Text totalCardsText;
    public Text nGemCostText;

    public Button IncreaseBtn;
    public Button DecreaseBtn;

    private int noOfSelectedCard;
    private int nGemCost;

    /// <summary>
    /// Static, so later scenes can read how many cards to auto-daub; the just-play path sets it to
    /// 0.
    /// </summary>
    public static int toAutoDaub;

    public static bool isBingoFinderActive = false;
    public GameObject iappanel;
    public Button bingoFinderBtn;
    public Sprite activeSprite;
    public Sprite inActiveSprite;
    public Text bingoFindCostText;
    int perCardBFinderCost = 2;

    /// <summary>
    /// Static copy of autoDaubPanel so that the static ActivateAutoDaubPanel can reach it; it stays
    /// null until Awake runs.
    /// </summary>
    private static GameObject autoDaubPanelS = null;
    void Awake()
    {
        autoDaubPanelS = autoDaubPanel;
    } 

    public void ToggelBingoFinder()
    {
        isBingoFinderActive = !isBingoFinderActive;
        if (isBingoFinderActive)
        {
            bingoFinderBtn.image.sprite = activeSprite;
        }
        else
        {
            bingoFinderBtn.image.sprite = inActiveSprite;
        }
    }

    public static void ActivateAutoDaubPanel()
    {
        autoDaubPanelS.SetActive(true);
    }

    void OnEnable()
    {
        noOfSelectedCard = CardSelection.noOfCardSelected;
        // Starts at the maximum, one less than the selected cards: with 4 cards it starts at 3,
        // costing 6 gems; with 1 card it starts at 0.
        toAutoDaub = noOfSelectedCard-1;
        totalCardsText.text = CardSelection.noOfCardSelected.ToString();
        UpdateInfo();
    }
    void Start()
    {
        autoDaubPanelS.SetActive(false);
    }

    public void IncreaseAutoDaubCards()
    {
        if(toAutoDaub < noOfSelectedCard-1)
        {
            toAutoDaub++;
            UpdateInfo();
        }
    }

    public void DecreaseAutoDaubCards()
    {
        // The floor is 1, so decreasing never reaches 0, although OnEnable can start at 0.
        if (toAutoDaub > 1) { 
            toAutoDaub--;
            UpdateInfo();
        }
    }

    void UpdateInfo()
    {
        nGemCost = CalculateGemCost();
        UpdateText();
    }

    public void PlayWithAutoDaud()
    {
        if (isBingoFinderActive)
        {
            // The bingo finder adds 2 gems per selected card, so 4 cards with 3 auto-daubed need 6
            // + 8 = 14 gems.
            if (MasterDataSaver.nGems >= nGemCost + noOfSelectedCard * perCardBFinderCost)
            {
                MasterDataSaver.nGems -= (nGemCost + noOfSelectedCard * perCardBFinderCost);
                MasterDataSaver.saveDataToPlayerPref();
                Application.LoadLevel("loadingGui");
            }
            else {
                iappanel.SetActive(true);
                iappanel.GetComponentInChildren<InAppPurchaseManager>().loadgemInfo();
            }
        }
        else {
            if (MasterDataSaver.nGems >= nGemCost)
            {
                MasterDataSaver.nGems -= (nGemCost);
                MasterDataSaver.saveDataToPlayerPref();
                Application.LoadLevel("loadingGui");
            }
            else {
                iappanel.SetActive(true);
                iappanel.GetComponentInChildren<InAppPurchaseManager>().loadgemInfo();
            }
        }
    }

    public void OnClickJustPlay()
    {
        if (isBingoFinderActive)
        {
            if (MasterDataSaver.nGems >= noOfSelectedCard * perCardBFinderCost)
            {
                MasterDataSaver.nGems -=  (noOfSelectedCard * perCardBFinderCost);
                MasterDataSaver.saveDataToPlayerPref();
                // Only the bingo finder is charged on this path, and no card is auto-daubed.
                toAutoDaub = 0;
                Application.LoadLevel("loadingGui");
            }
            else {
                iappanel.SetActive(true);
                iappanel.GetComponentInChildren<InAppPurchaseManager>().loadgemInfo();
            }
        }
        else {
            toAutoDaub = 0;
            Application.LoadLevel("loadingGui");
        }
    }
    int CalculateGemCost()
    {
        // Two gems per auto-daubed card.
        return toAutoDaub * 2;
    }
    void UpdateText()
    {
        nCardToAutoDubText.text = toAutoDaub.ToString();
        nGemCostText.text = nGemCost.ToString();
        bingoFindCostText.text = (noOfSelectedCard*perCardBFinderCost).ToString();
    }
}
