// Stand-in for TextMeshPro (TMPro): the text and value fields that the scripts read and write;
// nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class TMP_Dropdown : MonoBehaviour
    {
        public int value { get; set; }
    }

    public class TMP_InputField : MonoBehaviour
    {
        public string text { get; set; } = "";
    }
}
