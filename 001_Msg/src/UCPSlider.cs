/*
 * UnityEvent types that carry a Color or three HSV floats; only the Color one is serializable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


[System.Serializable]
public class ColorChangedEvent : UnityEvent<Color> { }
public class HSVChangedEvent : UnityEvent<float, float, float> { }
