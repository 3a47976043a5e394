using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A frame animation with one clip per state. The view lists the states it has and the frame
/// count of each (same order); with blank art the frames are placeholders. Hide makes its
/// graphic transparent.
/// </summary>
public class Anim2DController : MonoBehaviour
{
    public Anim2DState currentState;
    public List<Anim2DState> states = new List<Anim2DState>();
    public List<int> frameCounts = new List<int>();
    public float frameTime = 0.1f;
    /// <summary>The frame of the current clip on show.</summary>
    public int frame { get; private set; }
    float _clock;

    void Awake()
    {
        ChangeState(currentState);
    }

    void Update()
    {
        var index = states.IndexOf(currentState);
        if (index >= 0 && frameCounts[index] > 0)
        {
            _clock += Time.deltaTime;
            frame = (int)(_clock / frameTime) % frameCounts[index];
        }
    }

    /// <summary>
    /// Plays the state's clip; keepFrame carries on from the current frame instead of the first.
    /// </summary>
    public void ChangeState(Anim2DState state, bool keepFrame = false)
    {
        currentState = state;
        if (!keepFrame)
        {
            _clock = 0;
            frame = 0;
        }
        var graphic = GetComponent<Graphic>();
        if (graphic != null)
        {
            var c = graphic.color;
            graphic.color = new Color(c.r, c.g, c.b, state == Anim2DState.Hide ? 0 : 1);
        }
    }

    /// <summary>
    /// The clip of a state, or null when this animation has none.
    /// </summary>
    public Anim2DData GetAnimData(Anim2DState state)
    {
        var index = states.IndexOf(state);
        if (index < 0)
        {
            return null;
        }
        var data = new Anim2DData { frameTime = frameTime };
        for (var i = 0; i < frameCounts[index]; i++)
        {
            data.frameImage.Add(new Sprite { name = state + "_" + i });
        }
        return data;
    }
}
