/*
 * Shows one page of a set at a time and steps forward or back with wrap-around, taking the current
 * page to be the first active entry of Pages.
 */
using UnityEngine;

public class PageSwitcher : MonoBehaviour
{
    public GameObject[] Pages;

    public void nextPage()
    {
        // Needs at least one active page; with none, getCurrentPage gives -1 and indexing throws.
        // With 3 pages and page 2 shown, the next page is 0.
        int page = getCurrentPage();
        Pages[page].SetActive(false);
        if (page==Pages.Length-1)
        {
            Pages[0].SetActive(true);
        }
        else
        {
            Pages[page + 1].SetActive(true);
        }
    }

    public void previousPage()
    {
        int page = getCurrentPage();
        Pages[page].SetActive(false);
        if (page == 0)
        {
            Pages[Pages.Length-1].SetActive(true);
        }
        else
        {
            Pages[page - 1].SetActive(true);
        }
    }

    private int getCurrentPage()
    {
        int res = -1;
        for(int i = 0; i < Pages.Length;i++)
        {
            if (Pages[i].activeSelf)
            {
                res = i;
                break;
            }
        }
        return res;
    }

}
