    /*
     * Cycles a preview image through all sprites under Resources/Card_Patterns. Each time the
     * object is enabled, it reloads the sprites and starts a coroutine that shows them in order,
     * one every timeDelay seconds, for as long as it runs.
     */
    using UnityEngine;
    using UnityEngine.UI;
    using System.Collections.Generic;
    using System.Collections;
 
    public class cardPatternShow : MonoBehaviour
    {
        public WinningPatternType winPatternType;
        public Image cardPreview;
        /// <summary>
        /// Static and filled from Resources/Card_Patterns by LoadWinPatternsFromResource, which
        /// OnEnable calls before the cycling starts.
        /// </summary>
        public static Sprite[] startSprits;
        private Text bingoRemainShower;

        private int currentIndex = -1;
        public float timeDelay = 0.3f;



    // Use this for initialization
    void Start()
        {
       
          
    }

    void OnEnable()
    {
        LoadWinPatternsFromResource();
        StartPatternSequence();
    }

    public void StartPatternSequence()
    {
        StartCoroutine(PatternSequence());
    }

    IEnumerator PatternSequence()
        {
            int i = 0;
            while (true)
            {
            // This needs at least one loaded sprite, because index 0 is read first.
            cardPreview.sprite = startSprits[i];
                yield return new WaitForSeconds(timeDelay);
            // After the last sprite, i is set to -1 so that the increment wraps it to 0. With 3
            // sprites the order is 0, 1, 2, 0, 1 and so on.
            if (i == startSprits.Length - 1)
            {
                i = -1;
            }
                i++;
            }
        }

        public void LoadWinPatternsFromResource()
        {
            startSprits = Resources.LoadAll<Sprite>("Card_Patterns");
        }
    }
