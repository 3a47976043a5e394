/*
 * Plays the slide-in and slide-out of a task banner built from three tween libraries: LeanTween
 * moves this object, NGUI TweenAlpha fades ImgAnim and taskIcon, and HOTween drops the icon with a
 * bounce. Each step starts in the previous one's completion callback, so the optional endFun runs
 * only after the whole chain ends. The object needs its own TweenAlpha component, and the icon
 * needs a UISprite.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TaskAnim : MonoBehaviour
{

    /// <summary>
    /// Hidden at the start of the entering animations and shown only after ImgAnim has faded out.
    /// </summary>
    public GameObject taskIcon;
    public GameObject ImgAnim;

    /// <summary>
    /// Sequence: move from x 169 to 640 in 1 s, fade ImgAnim out in 1 s, fade the icon in over 0.5
    /// s, then bounce it from y 87 to 14 over 1 s; endFun runs after the drop.
    /// </summary>
    public void PlayForward(SystemDelegate.VoidDelegate endFun = null)
    {
        gameObject.transform.localPosition = new Vector3(169f, 33.9f, 0f);
        taskIcon.SetActive(false);
        ImgAnim.SetActive(true);
        // Fades ImgAnim to full alpha over 0.1 s while the banner starts moving.
        TweenAlpha.Begin(ImgAnim, 0.1f, 1f).PlayForward();
        ImgAnim.transform.localPosition = new Vector3(-154f, 46f, 0f);
        ImgAnim.transform.localRotation = Quaternion.identity;
        // The delay is zeroed because PlayReverse sets it to 0.5 s on the same component.
        gameObject.GetComponent<TweenAlpha>().delay = 0f;
        gameObject.GetComponent<TweenAlpha>().PlayForward();

        LeanTween.moveLocal(gameObject, new Vector2(640, 33.9f), 1f).onComplete = () =>
        {

            TweenAlpha tweenAlpha = TweenAlpha.Begin(ImgAnim, 1f, 0f);
            tweenAlpha.SetOnFinished(() =>
            {
                taskIcon.SetActive(true);
                taskIcon.transform.localPosition = new Vector3(-119f, 87f);
                taskIcon.GetComponent<UISprite>().alpha = 0f;
                TweenAlpha tweenAlpha1 = TweenAlpha.Begin(taskIcon, 0.5f, 1f);
                tweenAlpha1.SetOnFinished(() =>
                {
                    ImgAnim.SetActive(false);
                    HOTween.To(taskIcon.transform, 1f, new TweenParms().Prop("localPosition", new Vector3(-119, 14f)).Ease(EaseType.EaseOutBounce).OnComplete(new TweenDelegate.TweenCallback(
                        delegate
                            {
                                // During the guide this step advances it and re-enables the main
                                // UI's task-complete button.
                                if (GuideManager.GetInstance().IsGuiding())
                                {
                                    GuideManager.GetInstance()._NextStep();
                                    MainUIController.instance.taskBtCompelete.GetComponent<BoxCollider>().enabled = true;
                                }
                                if (endFun != null)
                                {
                                    endFun();
                                }
                            }
                        ))).Play();
                });
                tweenAlpha1.PlayForward();
            });
            tweenAlpha.PlayForward();
        };
    }

    /// <summary>
    /// Moves the banner from x 640 back to 169 in 1 s while ImgAnim fades in over 0.1 s, then out
    /// over 0.4 s after a 0.4 s delay; the object's alpha tween plays in reverse after 0.5 s, and
    /// endFun runs when the move ends.
    /// </summary>
    public void PlayReverse(SystemDelegate.VoidDelegate endFun = null)
    {
        gameObject.transform.localPosition = new Vector3(640f, 33.9f, 0f);
        taskIcon.SetActive(true);
        ImgAnim.SetActive(true);
        TweenAlpha tweenAlpha = TweenAlpha.Begin(ImgAnim, 0.1f, 1f);
        tweenAlpha.SetOnFinished(() =>
        {
            TweenAlpha tweenAlpha2 = TweenAlpha.Begin(ImgAnim, 0.4f, 0);
            tweenAlpha2.delay = 0.4f;
            tweenAlpha2.PlayForward();
        });
        tweenAlpha.PlayForward();
        
        gameObject.GetComponent<TweenAlpha>().delay = 0.5f;
        gameObject.GetComponent<TweenAlpha>().PlayReverse();
        ImgAnim.transform.localPosition = new Vector3(154f, 46f, 0f);
        ImgAnim.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);

        // ImgAnim is hidden on arrival, whatever its fade has reached by then.
        LeanTween.moveLocal(gameObject, new Vector2(169f, 33.9f), 1f).onComplete = ()=>
        {
           
            ImgAnim.SetActive(false);
            if (endFun != null)
            {
                endFun();
            }
        };
    }

    /// <summary>
    /// Same sequence as PlayForward, but the banner moves from x -790 to 0 at y -339.1, and the drop
    /// takes no guide step.
    /// </summary>
    public void Play(SystemDelegate.VoidDelegate endFun = null)
    {
        // Same start as PlayForward, placed off to the left on a lower row.
        gameObject.transform.localPosition = new Vector3(-790, -339.1f, 0f);
        taskIcon.SetActive(false);
        ImgAnim.SetActive(true);
        TweenAlpha.Begin(ImgAnim, 0.1f, 1f).PlayForward();
        ImgAnim.transform.localPosition = new Vector3(-154f, 46f, 0f);
        ImgAnim.transform.localRotation = Quaternion.identity;
        gameObject.GetComponent<TweenAlpha>().delay = 0f;
        gameObject.GetComponent<TweenAlpha>().PlayForward();

        LeanTween.moveLocal(gameObject, new Vector2(0, -339.1f), 1f).onComplete = () =>
        {
            TweenAlpha tweenAlpha = TweenAlpha.Begin(ImgAnim, 1f, 0f);
            tweenAlpha.SetOnFinished(() =>
            {
                taskIcon.SetActive(true);
                taskIcon.transform.localPosition = new Vector3(-119f, 87f);
                taskIcon.GetComponent<UISprite>().alpha = 0f;
                TweenAlpha tweenAlpha1 = TweenAlpha.Begin(taskIcon, 0.5f, 1f);
                tweenAlpha1.SetOnFinished(() =>
                {
                    ImgAnim.SetActive(false);
                    HOTween.To(taskIcon.transform, 1f, new TweenParms().Prop("localPosition", new Vector3(-119, 14f)).Ease(EaseType.EaseOutBounce).OnComplete(new TweenDelegate.TweenCallback(
                        delegate
                            {
                                if (endFun != null)
                                {
                                    endFun();
                                }
                            }
                        ))).Play();
                });
                tweenAlpha1.PlayForward();
            });
            tweenAlpha.PlayForward();
        };
    }
}
