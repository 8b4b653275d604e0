// Stand-in for Unity's UI components (UnityEngine.UI): the values that the scripts set and read;
// nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Dropdown : Behaviour
    {
        public List<string> options = new List<string>();
        public int value;

        public void AddOptions(List<string> newOptions)
        {
            options.AddRange(newOptions);
        }
    }
}
