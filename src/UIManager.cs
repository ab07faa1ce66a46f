/*
 * Keeps a stack of open UI pages in two parallel lists. CurrentPage holds each page's object and
 * createtype holds how it was opened. CreatePage pushes entries in one of three modes: "direct"
 * activates the referenced prefab object itself, "ins" instantiates a copy under the page's
 * canvas, and "showhide" activates canvas children named like the prefab. HideCurrentPage pops the
 * top entry and undoes it according to its recorded mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager : MonoBehaviour
{

    public PageType DefaultPage;
    public DisplayPages[] Pages;
    public static UIManager instance;
    public GameObject blastEffect;
    public GameObject background_Upgrade;
    public GameObject screenShot_popup;

    /// <summary>
    /// The top of the stack is the last element; createtype must stay the same length, because the
    /// two lists are pushed and popped together.
    /// </summary>
    public List<GameObject> CurrentPage = new List<GameObject>();
    List<string> createtype = new List<string>();
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
		if (DefaultPage != PageType.None) CreatePage (DefaultPage);
    }

    public void OnTitleClick()
    {
        PluginManager.Instance.NativeShare(NativeShare.COMMON);
    }

    /// <summary>
    /// Pages with directpage set are pushed once and the loop stops there. Otherwise the loop
    /// continues, so every DisplayPages entry with a matching Page is opened.
    /// </summary>
    void CreatePage(PageType page)
    {
        foreach (DisplayPages dp in Pages)
        {

            if (dp.Page == page)
            {
                dp.DisplayCanvas.gameObject.SetActive(true);
                if (dp.directpage)
                {
                    CurrentPage.Add(dp.DisplayPagePrefab.gameObject);
                    CurrentPage[CurrentPage.Count - 1].SetActive(true);
                    createtype.Add("direct");
                    break;
                }
                if (dp.InstantiatePage)
                {
                    CurrentPage.Add(Instantiate(dp.DisplayPagePrefab));
                    // Worldposition is kept by SetParent by default, so the scale is reset to one
                    // after parenting; the pivot is set to the bottom-left corner.
                    CurrentPage[CurrentPage.Count - 1].GetComponent<RectTransform>().pivot = Vector2.zero;
                    CurrentPage[CurrentPage.Count - 1].transform.SetParent(dp.DisplayCanvas.transform);
                    CurrentPage[CurrentPage.Count - 1].SetActive(true);
                    CurrentPage[CurrentPage.Count - 1].transform.localScale = Vector3.one;
                    createtype.Add("ins");
                }
                else
                {
                    dp.DisplayCanvas.gameObject.SetActive(true);
                    for (int i = 0; i < dp.DisplayCanvas.transform.childCount; i++)
                    {
                        // Every child whose name matches is pushed, so two children with the same
                        // name give two stack entries.
                        if (dp.DisplayCanvas.transform.GetChild(i).name == dp.DisplayPagePrefab.name)
                        {
                            CurrentPage.Add(dp.DisplayCanvas.transform.GetChild(i).gameObject);
                            CurrentPage[CurrentPage.Count - 1].SetActive(true);
                            createtype.Add("showhide");

                        }

                    }
                }
            }
        }
        return;
    }

    /// <summary>
    /// The showtype argument is not used; every call pushes a new page.
    /// </summary>
    public void ShowPage(PageType showpage, ShowType showtype = ShowType.Alone)
    {
        CreatePage(showpage);
    }

    public GameObject GetCurrentPage()
    {
        // Returns the most recently opened page; needs at least one open page.
        return CurrentPage[CurrentPage.Count - 1];
    }

    public void HideCurrentPage()
    {
        if (CurrentPage.Count > 0)
        {
            if (createtype[createtype.Count - 1] == "ins")
            {
                // Instantiated pages are destroyed, while "showhide" and "direct" pages are only
                // deactivated so they can be opened again.
                Destroy(CurrentPage[CurrentPage.Count - 1]);
                createtype.RemoveAt(createtype.Count - 1);
                CurrentPage.RemoveAt(CurrentPage.Count - 1);
            }
            else if (createtype[createtype.Count - 1] == "showhide")
            {
                CurrentPage[CurrentPage.Count - 1].SetActive(false);
                createtype.RemoveAt(createtype.Count - 1);
                CurrentPage.RemoveAt(CurrentPage.Count - 1);
            }
            else if (createtype[createtype.Count - 1] == "direct")
            {
                CurrentPage[CurrentPage.Count - 1].SetActive(false);
                createtype.RemoveAt(createtype.Count - 1);
                CurrentPage.RemoveAt(CurrentPage.Count - 1);
            }

        }
    }
}
