/*
 * Builds a horizontally scrolled row of CharacterInfoPanel clones, one per playable unit, and
 * highlights the panel nearest the scroll position. Start lays out the panels and scrolls to the
 * saved selection. Update turns the content's x position back into an index every frame. Buy and
 * start act on the current index, and taps count toward tap prices with a debounced save.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class CharacterSelectionPanel : MonoBehaviour {

    public GameObject contentsView;
    public CharacterInfoPanel infoPanel;
    public RectTransform canvas;

    float gap;
    RectTransform contRT;
    CharacterInfoPanel[] infoPanels;

    /// <summary>
    /// The value -1 means nothing is highlighted yet; RefreshUI, OnBuyClick and OnStartClick index
    /// with this field, so Update must have chosen a panel first.
    /// </summary>
    int prevSelection = -1;
    float refWidth = 640.0f;
    float startX;

    System.Collections.IEnumerator DelayedSaveProcessor = null;
    
    // Use this for initialization
    void Start () {
        gap = 200;
        contRT = contentsView.GetComponent<RectTransform>();
        int selectionIndex = 0;
        float width = refWidth;
        float contWidth = width;
        startX = width * 0.5f;
        Unit[] units = GameDataManager.GetInstance().GetPlayableUnits();
        
        infoPanels = new CharacterInfoPanel[units.Length];

        for (int i = 0; i < units.Length; ++i)
        {
            CharacterInfoPanel go = GameObject.Instantiate(infoPanel, contentsView.transform);
            RectTransform rt = go.GetComponent<RectTransform>();
            Vector3 pos = rt.localPosition;
            // Panel i sits at 320 + 200i, and the content width ends as 640 + 200(n - 1), for
            // example 1040 for three units.
            pos.x = startX + i * gap;
            rt.localPosition = pos;
            contWidth += gap;
            go.SetCharacter(units[i], false);

            infoPanels[i] = go;

            if (GameDataManager.GetInstance().GetSelectedCharacter() == units[i])
            {
                selectionIndex = i;
            }
        }

        contWidth -= gap;

        // The template is hidden only after cloning, so the clones stay active.
        infoPanel.gameObject.SetActive(false);        
        contRT.sizeDelta = new Vector2(contWidth,contRT.rect.height);
        Vector3 currPos = contRT.localPosition;
        // Centres the selected panel: index 2 gives x = -400 - 320 = -720, which Update maps back
        // to index 2.
        currPos.x = selectionIndex * -gap - startX;
        contRT.localPosition = currPos;
    }

    void Update()
    {
        float xPos = contRT.localPosition.x * -1.0f - startX;

        // Rounds to the nearest panel: x = -720 gives xPos 400, and (400 + 100) / 200 = 2. The
        // cast truncates toward zero, so an xPos just above -300 still yields 0.
        int idx = (int)((xPos + 0.5f * gap) / gap);
        if (idx < 0 || idx >= infoPanels.Length) { return; }
        if (prevSelection != idx)
        {
            if (prevSelection != -1)
            {
                infoPanels[prevSelection].SetHighLight(false);
            }

            infoPanels[idx].SetHighLight(true);
            prevSelection = idx;

            SoundLibrary.PlaySoundClip(SoundLibrary.Sound.Cut);
        }
    }

    public void RefreshUI()
    {
        infoPanels[prevSelection].SetHighLight(true);
    }

    public void OnBuyClick()
    {
        GameDataManager gdm = GameDataManager.GetInstance();
        gdm.UnlockUnit(gdm.GetPlayableUnits()[prevSelection]);
        OnStartClick();
    }

    public void OnStartClick()
    {
        GameDataManager.GetInstance().CharacterSelected(GameDataManager.GetInstance().GetPlayableUnits()[prevSelection]);
        // LoadScene takes effect after this frame, so the save below still runs.
        SceneManager.LoadScene("GameScene");
        GameDataManager.GetInstance().Save();
    }

    public void OnTap()
    {
        GameDataManager.GetInstance().IncreaseTapCounter();
        RefreshUI();

        // Each tap restarts a one-second timer, so data is saved once tapping pauses rather than
        // on every tap.
        if (DelayedSaveProcessor != null)
        {
            StopCoroutine(DelayedSaveProcessor);
        }

        DelayedSaveProcessor = DelayedSaveAfterTap(1);
        StartCoroutine(DelayedSaveProcessor);
    }

    System.Collections.IEnumerator DelayedSaveAfterTap(float sec)
    {
        yield return new WaitForSeconds(sec);
        GameDataManager.GetInstance().Save();
        DelayedSaveProcessor = null;
    }
}
