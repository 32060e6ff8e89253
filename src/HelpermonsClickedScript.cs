/*
 * Lets three helper buttons each remove one randomly chosen object tagged "BadThought" and play
 * that helper's magic effect where it stood. Start collects the tagged objects into a list. Each
 * click handler first calls HerpmonHelperClicked, which picks, removes and destroys one entry and
 * stores its position in a shared field; the handler then spawns its effect at that position.
 * Update watches the list, and once it is empty it disables all three buttons and calls
 * DialogueScript.referenceToDialogueScript.EndTheBadThoughtsMinigame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HelpermonsClickedScript : MonoBehaviour
{
    public GameObject buttermanderHelper, lizbitHelper, turteepHelper;
    public GameObject buttermanderRaincloudMagicPrefab;
    public GameObject lizbitFireMagicPrefab;
    public GameObject turteepPlantMagicPrefab;

    float buttermanderRaincloudMagicClipLength;
    float lizbitFireMagicClipLength;
    float turteepPlantMagicClipLength;
    /// <summary>
    /// Snapshot of the tagged objects taken once in Start; objects tagged later are not added, and
    /// entries leave only through HerpmonHelperClicked.
    /// </summary>
    List<GameObject> badThoughtIndex;
    Vector3 positionOfBadThoughtTargetted;

    // Start is called before the first frame update
    void Start()
    {
        badThoughtIndex = new List<GameObject>(GameObject.FindGameObjectsWithTag("BadThought"));
        // Each clip length, in seconds, becomes the delay before a spawned copy is destroyed, so
        // each effect lives for one play of its animation.
        buttermanderRaincloudMagicClipLength = buttermanderRaincloudMagicPrefab.GetComponent<Animation>().clip.length;
        lizbitFireMagicClipLength = lizbitFireMagicPrefab.GetComponent<Animation>().clip.length;
        turteepPlantMagicClipLength = turteepPlantMagicPrefab.GetComponent<Animation>().clip.length;
    }

    // Update is called once per frame
    void Update()
    {
        if (badThoughtIndex.Count == 0)
        {
            buttermanderHelper.GetComponent<Button>().interactable = false;
            lizbitHelper.GetComponent<Button>().interactable = false;
            turteepHelper.GetComponent<Button>().interactable = false;

            // This runs on every frame while the list stays empty.
            DialogueScript.referenceToDialogueScript.EndTheBadThoughtsMinigame();
        }
    }

    public void HerpmonHelperClicked()
    {   
        // The int overload excludes the upper bound, so with 3 entries the index is 0, 1 or 2.
        int randomSelection = Random.Range(0, badThoughtIndex.Count);
        GameObject badThoughtToDestroy = badThoughtIndex[randomSelection];

        badThoughtIndex.Remove(badThoughtIndex[randomSelection]);
        // The position is saved before Destroy so the calling handler can still place its effect
        // there.
        positionOfBadThoughtTargetted = badThoughtToDestroy.transform.position;

        Destroy(badThoughtToDestroy);
    }

    public void LizBitHelperClicked()
    {
        HerpmonHelperClicked();

        GameObject lizbitFireMagicDuplicate = Instantiate(lizbitFireMagicPrefab);
        lizbitFireMagicDuplicate.transform.position = positionOfBadThoughtTargetted;

        Destroy(lizbitFireMagicDuplicate, lizbitFireMagicClipLength);
    }

    public void TurteepHelperClicked()
    {
        HerpmonHelperClicked();

        GameObject turteepPlantMagicDuplicate = Instantiate(turteepPlantMagicPrefab);
        turteepPlantMagicDuplicate.transform.position = positionOfBadThoughtTargetted;

        Destroy(turteepPlantMagicDuplicate, turteepPlantMagicClipLength);
    }

    public void ButtermanderHelperClicked()
    {
        HerpmonHelperClicked();

        GameObject buttermanderRaincloudMagicDuplicate = Instantiate(buttermanderRaincloudMagicPrefab);
        buttermanderRaincloudMagicDuplicate.transform.position = positionOfBadThoughtTargetted;

        Destroy(buttermanderRaincloudMagicDuplicate, buttermanderRaincloudMagicClipLength);
    }
}
