/*
 * Holds an inspector-editable array of colours and has no behaviour of its own.
 */
using UnityEngine;

public class QualityColorList : MonoBehaviour
{
    public Color[] QualityColorItemList;
}
