/*
 * Empty MonoBehaviour whose Unity message methods and Main do nothing.
 */
using System;

[System.Serializable]
public class NewBehaviourScript : UnityEngine.MonoBehaviour
{
    public NewBehaviourScript()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }

}
