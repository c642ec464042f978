using UnityEngine;

/// <summary>
/// The summary scene's panels. None of the buttons loads a scene.
/// </summary>
public class SummaryUI : MonoBehaviour
{
    public GameObject summaryPanel;
    public GameObject chestPanel;
    public GameObject openedChest;
    public GameObject collectionPanel;

    /// <summary>
    /// Hides the summary. On a level-up it shows the chest panel and returns true.
    /// </summary>
    public bool OnClickSummaryContinueBtn()
    {
        summaryPanel.SetActive(false);
        if (SummaryManager.isLevelup)
        {
            chestPanel.SetActive(true);
            return true;
        }
        return false;
    }

    public void OnClickChestOpenBtn(GameObject chest)
    {
        openedChest.SetActive(true);
    }

    public void ContinueOpenedChest()
    {
        chestPanel.SetActive(false);
    }

    public void ContinueCollection(GameObject item)
    {
        collectionPanel.SetActive(false);
    }
}
