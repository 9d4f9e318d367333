/*
 * A ViewWindowService subclass whose Start and Update hooks are empty.
 */
using UnityEngine;
using DG.Tweening;

public class Pass9_huoluService : ViewWindowService
{
    private void Start()
    {
        
    }

    private void Update()
    {
        
    }
}
