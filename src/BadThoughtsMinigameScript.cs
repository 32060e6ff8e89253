/*
 * When the scene starts, this component turns on the helper stage, the group that holds the
 * helpers, and each of the three helper objects, so they are showing from the first frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BadThoughtsMinigameScript : MonoBehaviour
{
    public GameObject allBadThoughts;
    public GameObject firstBadThought;

    public GameObject secondBatchOfBadThoughts;
    public GameObject restOfBadThoughts;

    public GameObject herpmonHelpStage;
    public GameObject allHerpmonHelpers;
    public GameObject lizbitHelper;
    public GameObject turteepHelper;
    public GameObject buttermanderHelper;

    // Start is called before the first frame update
    void Start()
    {
        // A child object only shows when all of its parents are active, so the stage and the
        // helper group are switched on along with the helpers.
        herpmonHelpStage.SetActive(true);
        
        allHerpmonHelpers.SetActive(true);
        lizbitHelper.SetActive(true);
        turteepHelper.SetActive(true);
        buttermanderHelper.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
