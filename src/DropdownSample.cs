/*
 * On a button click writes both dropdowns' selected indices to the label, or an error when the
 * placeholder dropdown's value is below zero; for example values 2 and 0 show "2 - 0".
 */
using TMPro;
using UnityEngine;

public class DropdownSample : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI text;
    [SerializeField] private TMP_Dropdown dropdownWithoutPlaceholder;
    [SerializeField] private TMP_Dropdown dropdownWithPlaceholder;

    public void OnButtonClick()
    {
        text.text = dropdownWithPlaceholder.value > -1 ? "Selected values:\n" +
                                                         dropdownWithoutPlaceholder.value + " - " +
                                                         dropdownWithPlaceholder.value :
                                                         "Error: Please make a selection";
    }
}
