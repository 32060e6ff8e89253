/*
 * Drives a dress-up screen where arrow buttons cycle the sprite shown for headwear, tops, bottoms
 * and footwear. Start shows the wardrobe objects, caches Image and Button components, and fills
 * one sprite list per slot, each paired with an index counter starting at 0. Each arrow handler
 * highlights its slot on the knight model and moves that slot's counter with wrap-around. The
 * bottoms handlers also control tops: one bottoms choice forces a fixed top and locks the tops
 * arrows. ShieldContinueButtonClicked hides the selection UI and calls
 * DialogueScript.referenceToDialogueScript.EndTheArmorOnMinigame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WardrobeMinigameScript : MonoBehaviour
{
    public static WardrobeMinigameScript referenceToWardrobeMinigameScript;

    public GameObject wardrobeMinigameParentObject;
    public GameObject wardrobeBG, bgShader, allWardrobeArrows, leftTopsArrow, rightTopsArrow;
    Button leftTopsArrowButton, rightTopsArrowButton;

    public GameObject shieldContinueButton;
    public GameObject shieldContinueButtonBG;
    public GameObject skin, hair, untuckedHand;
    public GameObject armorOnSuccessSparkles;

    [Header("Knight Model")]
    public GameObject knightModel;
    public GameObject knightModelBG;
    public Sprite knightModelHeadwearHighlighted, knightModelTopHighlighted, knightModelBottomsHighlighted, knightModelFootwearHighlighted, knightModelTopAndBottomsHighlighted;
    Image knightModelImage;

    [Header("Clothes")]
    [Header("Headwear")]
    public GameObject headwear;
    public Sprite none, cap, danglyHairThing, headband, fascinator;
    [Header("Tops")]
    public GameObject tops;
    public Sprite duckTShirt, vestWithLongSleevedShirt;
    [Header("Bottoms")]
    public GameObject bottoms;
    public Sprite blackPants, plaidSkirt, shortalls;
    [Header("Footwear")]
    public GameObject footwear;
    public Sprite sneaks, boots, slipOnShoes;

    Image headwearImage, topsImage;
    /// <summary>
    /// Public but hidden from the Inspector; assigned in Start from the bottoms and footwear
    /// objects.
    /// </summary>
    [HideInInspector] public Image bottomsImage, footwearImage;

    List<Sprite> headwearSpriteList, topsSpriteList, bottomsSpriteList, footwearSpriteList;
    /// <summary>
    /// Each counter is the index of the sprite currently shown from its list; the arrow handlers
    /// keep it within 0..Count-1.
    /// </summary>
    int headwearListCounter, topsListCounter, bottomsListCounter, footwearListCounter;

    // Start is called before the first frame update
    void Start()
    {
        referenceToWardrobeMinigameScript = this;

        wardrobeMinigameParentObject.SetActive(true);
        wardrobeBG.SetActive(true);
        bgShader.SetActive(true);
        allWardrobeArrows.SetActive(true);
        skin.SetActive(true);
        hair.SetActive(true);
        untuckedHand.SetActive(false);
        headwear.SetActive(true);
        tops.SetActive(true);
        bottoms.SetActive(true);
        footwear.SetActive(true);
        armorOnSuccessSparkles.SetActive(false);

        // Cached so the bottoms handlers can lock and unlock the tops arrows.
        leftTopsArrowButton = leftTopsArrow.GetComponent<Button>();
        rightTopsArrowButton = rightTopsArrow.GetComponent<Button>();

        knightModelImage = knightModel.GetComponent<Image>();

        headwearImage = headwear.GetComponent<Image>();
        topsImage = tops.GetComponent<Image>();
        bottomsImage = bottoms.GetComponent<Image>();
        footwearImage = footwear.GetComponent<Image>();

        // Headwear
        headwearSpriteList = new List<Sprite>();
        // The order here sets the arrow cycle order, and index 0 is the sprite shown at start.
        headwearSpriteList.Add(none);
        headwearSpriteList.Add(cap);
        headwearSpriteList.Add(danglyHairThing);
        headwearSpriteList.Add(fascinator);
        headwearSpriteList.Add(headband);

        headwearListCounter = 0;
        headwearImage.sprite = headwearSpriteList[headwearListCounter];

        // Tops
        topsSpriteList = new List<Sprite>();
        topsSpriteList.Add(duckTShirt);
        topsSpriteList.Add(vestWithLongSleevedShirt);

        topsListCounter = 0;
        topsImage.sprite = topsSpriteList[topsListCounter];

        // Bottoms
        bottomsSpriteList = new List<Sprite>();
        // The bottoms handlers test the fixed index 1 and Count-1, so this three-item order
        // decides which bottom locks the tops: index 2, shortalls.
        bottomsSpriteList.Add(blackPants);
        bottomsSpriteList.Add(plaidSkirt);
        bottomsSpriteList.Add(shortalls);

        bottomsListCounter = 0;
        bottomsImage.sprite = bottomsSpriteList[bottomsListCounter];

        // Footwear
        footwearSpriteList = new List<Sprite>();
        footwearSpriteList.Add(sneaks);
        footwearSpriteList.Add(boots);
        footwearSpriteList.Add(slipOnShoes);

        footwearListCounter = 0;
        footwearImage.sprite = footwearSpriteList[footwearListCounter];
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShieldContinueButtonClicked()
    {
        // The chosen clothes stay visible; only the arrows, the model and the button are hidden.
        armorOnSuccessSparkles.SetActive(true);

        allWardrobeArrows.SetActive(false);
        knightModel.SetActive(false);
        knightModelBG.SetActive(false);
        shieldContinueButton.SetActive(false);
        shieldContinueButtonBG.SetActive(false);

        DialogueScript.referenceToDialogueScript.EndTheArmorOnMinigame();
    }

    public void HeadwearLeftArrowClicked()
    {   
        knightModelImage.sprite = knightModelHeadwearHighlighted;

        // Setting the counter to Count lets the pre-decrement below land on the last index: with 5
        // headwear sprites, 0 becomes 5 and then 4.
        if (headwearListCounter == 0)
        {
            headwearListCounter = headwearSpriteList.Count;
        }

        headwearImage.sprite = headwearSpriteList[--headwearListCounter];
    }
    public void HeadwearRightArrowClicked()
    {
        knightModelImage.sprite = knightModelHeadwearHighlighted;

        // Subtracting Count from the last index gives -1, which the pre-increment turns into 0: 4
        // - 5 = -1, then 0.
        if (headwearListCounter == headwearSpriteList.Count - 1)
        {
            headwearListCounter -= headwearSpriteList.Count;
        }

        headwearImage.sprite = headwearSpriteList[++headwearListCounter];
    }

    public void TopsLeftArrowClicked()
    {
        knightModelImage.sprite = knightModelTopHighlighted;

        if (topsListCounter == 0)
        {
            // Same wrap as headwear: with 2 tops, 0 becomes 2 and then 1.
            topsListCounter = topsSpriteList.Count;
        }

        topsImage.sprite = topsSpriteList[--topsListCounter];
    }
    public void TopsRightArrowClicked()
    {
        knightModelImage.sprite = knightModelTopHighlighted;

        // With 2 tops, index 1 becomes -1 and then 0.
        if (topsListCounter == topsSpriteList.Count - 1)
        {
            topsListCounter -= topsSpriteList.Count;
        }

        topsImage.sprite = topsSpriteList[++topsListCounter];
    }

    public void BottomsLeftArrowClicked()
    {
        knightModelImage.sprite = knightModelBottomsHighlighted;

        // The branches test the index before the move. From 0, the move wraps to 2 (shortalls), so
        // the top is forced to duckTShirt, the model highlights top and bottoms, and both tops
        // arrows are locked.
        if (bottomsListCounter == 0)
        {
            bottomsListCounter = bottomsSpriteList.Count;

            knightModelImage.sprite = knightModelTopAndBottomsHighlighted;
            topsImage.sprite = duckTShirt;

            leftTopsArrowButton.interactable = false;
            rightTopsArrowButton.interactable = false;
        }
        else if (bottomsListCounter == 1)
        {
            // Moving from 1 to 0 (blackPants) hides the untucked hand.
            untuckedHand.SetActive(false);
        }
        else
        {
            // Moving from 2 to 1 leaves shortalls. topsListCounter was not changed while the top
            // was forced, so the earlier top choice is shown again and the arrows are unlocked.
            knightModelImage.sprite = knightModelBottomsHighlighted;
            topsImage.sprite = topsSpriteList[topsListCounter];

            leftTopsArrowButton.interactable = true;
            rightTopsArrowButton.interactable = true;

            // Reaching plaidSkirt shows the untucked hand from either direction.
            untuckedHand.SetActive(true);
        }

        bottomsImage.sprite = bottomsSpriteList[--bottomsListCounter];
    }
    public void BottomsRightArrowClicked()
    {
        knightModelImage.sprite = knightModelBottomsHighlighted;

        // From 2 (shortalls), the move wraps to 0 (blackPants), so the forced top is undone as in
        // the left handler and the tops object is activated.
        if (bottomsListCounter == bottomsSpriteList.Count - 1)
        {
            knightModelImage.sprite = knightModelBottomsHighlighted;
            topsImage.sprite = topsSpriteList[topsListCounter];

            leftTopsArrowButton.interactable = true;
            rightTopsArrowButton.interactable = true;

            bottomsListCounter -= bottomsSpriteList.Count;
            tops.SetActive(true);
        }
        else if (bottomsListCounter == 1)
        {
            // Moving from 1 to 2 enters shortalls, with the same forced top and locked arrows as
            // the left-arrow wrap.
            knightModelImage.sprite = knightModelTopAndBottomsHighlighted;
            topsImage.sprite = duckTShirt;

            leftTopsArrowButton.interactable = false;
            rightTopsArrowButton.interactable = false;

            untuckedHand.SetActive(false);
        }
        else
        {
            // Reached only when moving from 0 to 1 (plaidSkirt).
            untuckedHand.SetActive(true);
        }

        bottomsImage.sprite = bottomsSpriteList[++bottomsListCounter];
    }

    public void FootwearLeftArrowClicked()
    {
        knightModelImage.sprite = knightModelFootwearHighlighted;

        if (footwearListCounter == 0)
        {
            // Footwear wraps like headwear: with 3 sprites, 0 becomes 3 and then 2.
            footwearListCounter = footwearSpriteList.Count;
        }

        footwearImage.sprite = footwearSpriteList[--footwearListCounter];
    }
    public void FootwearRightArrowClicked()
    {
        knightModelImage.sprite = knightModelFootwearHighlighted;

        // With 3 sprites, 2 - 3 = -1, and the pre-increment gives 0.
        if (footwearListCounter == footwearSpriteList.Count -1 )
        {
            footwearListCounter -= footwearSpriteList.Count;
        }

        footwearImage.sprite = footwearSpriteList[++footwearListCounter];
    }
}
