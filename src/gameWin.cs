/*
 * Unity component that sets the shared static Controller.isGameOver flag whenever it is enabled.
 */
using System;
using UnityEngine;

[Serializable]
public class gameWin : MonoBehaviour
{
    public gameWin()
    {
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// Unity calls this on every activation, so re-enabling sets the flag again.
    /// </summary>
    public virtual void OnEnable() => Controller.isGameOver = true;

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
