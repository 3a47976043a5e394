using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One state's frame animation: its frames, each shown for frameTime seconds.
/// </summary>
public class Anim2DData
{
    public List<Sprite> frameImage = new List<Sprite>();
    public float frameTime;
}
