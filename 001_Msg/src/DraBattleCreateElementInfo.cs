/*
 * Holds references to two text fields for one element entry and has no behaviour of its own.
 */
using TMPro;
using UnityEngine;

public class DraBattleCreateElementInfo : MonoBehaviour
{
    public TextMeshProUGUI elementName;
    public TextMeshProUGUI CountMessage;

}
