using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

#pragma warning disable 1591

/// <summary>
/// Component that can be added to a GameObject to automatically activate one or more sequenced tween animations on Awake.<para/>
/// Use HOTweenComponents to store complex animations as prefabs and activate them when needed.<para/>
/// Attach it to one or more GameObjects inside the object handled by HOTweenManager,
/// and add the animations you want using the Editor interface (right click on the Component in Inspector > Edit Animations).<para/>
/// After setup this Component destroys itself,
/// unless you set <see cref="destroyAfterSetup"/> to false.<para/>
/// Tweeners and Sequences generated within this component are accessible through the <see cref="generatedTweeners"/> property.
/// </summary>
[AddComponentMenu("HOTween/HOTweenComponent")]
public class HOTweenComponent : ABSHOTweenEditorElement {

    /// <summary>
    /// If TRUE (default) the HOTweenComponent is destroyed after setup;
    /// if FALSE it's left active and in that case tweens can be removed and regenerated using the Editor.<para/>
    /// Set it to FALSE if you want to use prefabs as normal prefabs and then activate them manually during runtime.
    /// </summary>
    public bool destroyAfterSetup = true;

    /// <summary>
    /// Gets filled during Awake with a list of all the Tweeners created from the added animations.
    /// IMPORTANT: this variable is non-null only if it's executed in-game,
    /// or if it's executed in Editor while HOTWeenManager is active.
    /// </summary>
    [System.NonSerialized]
    public List<Tweener> generatedTweeners;

    void Awake()
    {
        // Auto Init HOTWeenManager, preventing it from marking itself as persistent
        HOTween.Init(true, true, true);

        generatedTweeners = new List<Tweener>();

        // Create animations
        foreach (HOTweenManager.HOTweenData data in tweenDatas) {
            // One tween per entry, in tweenDatas order, so list indexes match the animation order.
            generatedTweeners.Add(HOTweenManager.CreateTween(data, globalDelay, globalTimeScale));
        }
        // With destroyAfterSetup false the component stays and generatedTweeners keeps the created
        // tweens.
        if (destroyAfterSetup) DoDestroy();
    }

    /// <summary>
    /// Runs both on external destruction and after this component removes itself.
    /// </summary>
    void OnDestroy()
    {
        DoDestroy();
    }
    protected override void DoDestroy()
    {
        // Component.Destroy below makes Unity call OnDestroy, which calls this method again, so
        // this check must already return on that second pass.
        if (destroyed) return;

        base.DoDestroy();
        // After destruction the list is null, not empty.
        generatedTweeners = null;
        Component.Destroy(this);
    }
}
#pragma warning restore 1591
