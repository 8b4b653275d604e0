/*
 * Loads every card sprite once and hands them out by card id, with helpers that put a sprite on an
 * Image and record the id on its Card component. Init must run before any lookup.
 */
using UnityEngine;
using GlobalsTF;
using UnityEngine.UI;

public static class SpriteManager 
{
    public static Sprite[] sprites; 

    static public void Init()
    {
        sprites = new Sprite[gVars.maxCards+1];
        for (int i=0;i< gVars.maxCards + 1; i++)
        {
            // Loads Cards/0 through Cards/maxCards, so array index equals card id.
            sprites[i] = Resources.Load<Sprite>("Cards/" +i);
        }
    }

    public static Sprite getSpriteCard(int ID)
    {
        Sprite result = null;
        // Valid ids run from 0 to gVars.maxCards inclusive; any other id, -1 included, gives null.
        if (0 <=ID && ID<= gVars.maxCards)
        {
            result = sprites[ID];
        }
        else if (ID==-1)
        {
            result= null;
        }
        return result;
    }

    public static void setSprite(Image img, int idSprite, bool setId)
    {
        if (setId)
        {
            img.GetComponent<Card>().idCard=idSprite;
        }
        img.sprite = getSpriteCard(idSprite);
    }

    public static void setSprite(Image img, int idSprite)
    {
        // Unlike the three-argument overload, this always writes the id and hides the image when
        // no sprite matches.
        img.GetComponent<Card>().idCard = idSprite;
        img.sprite = getSpriteCard(idSprite);
        if (img.sprite != null)
        {
            img.enabled = true;
        }
        else
        {
            img.enabled = false;
        }
    }
}
