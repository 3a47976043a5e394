/*
 * Clerk bound to a WitchcraftRoom that can host another clerk as an avatar. BindAvatarWithMe hides
 * that clerk and takes over its data, HUD state and AI, and ReleaseAvatar hands them back and
 * shows the clerk again. Each switch plays the flash effect. OnUp forwards to the hosted clerk, so
 * it needs a bound avatar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BehaviorTree;
using LianMap;

public class Witcher : LianMapClerk
{
    public WitchcraftRoom kaerMorhen;
    public Anim2DController flashEffect;

    protected override void OnBehaviorAwake()
    {
        // Starts with its AI off, occupying the room's altar interaction.
        ChangedAIState(false);
        mBuilding = kaerMorhen;
        ChangeInteractionToAltar();
    }

    #region Avatar

    public LianMapClerk youBody { get; private set; }

    public void BindAvatarWithMe(LianMapClerk clerk)
    {
        personHud.gameObject.SetActive(true);
        clerk.gameObject.SetActive(false);
        clerk.ChangedAIState(false);
        clerk.data.BindClerk(this);
        data = clerk.data;

        personHud.CloneFrom(clerk.personHud);
        // The AI is shared and rebound to this clerk, so the hidden clerk's tree drives the
        // Witcher until release.
        mainAI = clerk.mainAI;
        ((NomalClerk)mainAI).RebindClerk(this);

        ChangeInteractionToAltar();
        ChangedAIState(true);
        youBody = clerk;
        lianPos = new Vector2(8, 11);
        PlayFlashAnim();
    }

    /// <summary>
    /// Reverses the bind: data, HUD and AI go back before this clerk is cleared, and then the
    /// hidden clerk is shown and its AI is turned on.
    /// </summary>
    public void ReleaseAvatar()
    {
        data.BindClerk(youBody);
        youBody.personHud.CloneFrom(personHud);
        ((NomalClerk)mainAI).RebindClerk(youBody);
        ChangedAIState(false);
        mainAI = null;
        data = null;
        youBody.gameObject.SetActive(true);
        youBody.ChangedAIState(true);
        personHud.gameObject.SetActive(false);
        lianPos = new Vector2(10, 11);
        animCtrl.ChangeState(Anim2DState.StandByDown, false);
        PlayFlashAnim();
    }

    #endregion

    #region Building

    public void ChangeInteractionToAltar()
    {
        mBuildingInteractionData = kaerMorhen.altarInteraction;
        kaerMorhen.altarInteraction.occupier = this;
    }

    public void ChangeInteractionToCloth()
    {
        mBuildingInteractionData = kaerMorhen.clothInteraction;
        kaerMorhen.clothInteraction.occupier = this;
    }

    #endregion

    #region Effect

    Coroutine _flashCor;

    public void PlayFlashAnim()
    {
        // A flash still pending is stopped and hidden so the new one restarts from its first
        // frame.
        if (_flashCor != null)
        {
            StopCoroutine(_flashCor);
            flashEffect.ChangeState(Anim2DState.Hide, false);
        }
        flashEffect.ChangeState(Anim2DState.Action, false);
        _flashCor = StartCoroutine(_DelayHide());
    }

    IEnumerator _DelayHide()
    {
        // Waits one pass of the Action animation: 12 frames at 0.05 s each give 0.6 s.
        yield return new WaitForSeconds(flashEffect.GetAnimData(Anim2DState.Action).frameImage.Count * flashEffect.GetAnimData(Anim2DState.Action).frameTime);
        flashEffect.ChangeState(Anim2DState.Hide, false);
    }

    #endregion

    public override void OnUp()
    {
        mainAI.Terminate();
        youBody.OnUp();
    }
}
