/*
 * Carries one boolean setting, DrawBlockFillHorisontal, which defaults to true.
 */
using UnityEngine;

[System.Serializable]
public class UiDrawBlockFillHorizontal : MonoBehaviour
{
    public bool DrawBlockFillHorisontal = true;
}
