// Stand-in for TextMeshPro's UI text (TMPro): it only holds the text; the example prints it.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
    }
}
