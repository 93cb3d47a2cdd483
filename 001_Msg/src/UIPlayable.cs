using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The named animation states of a UI part; Play starts one on the part's Animator.
/// </summary>
public class UIPlayable : MonoBehaviour
{
    [Serializable]
    public class State
    {
        public string name;
    }

    public List<State> states = new List<State>();

    public void Play(string name)
    {
        var animator = GetComponent<Animator>();
        if (animator != null)
        {
            animator.Play(name);
        }
    }
}
