// A plain stand-in for TextMeshPro, with only the members that this project calls: a text that
// prints itself when it changes.
using System;
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        string value;

        public string text
        {
            get { return value; }
            set
            {
                if (value != this.value)
                {
                    Console.WriteLine(gameObject.name + " text: " + value);
                }
                this.value = value;
            }
        }
    }
}
