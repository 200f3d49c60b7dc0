/*
 * Serializable data holder with public fields and no methods, so it carries no behavior.
 */
using System;

[Serializable]
public class MyTarget
{
    public int type;

    public bool isHit;

    public float pos1;

    public float pos2;

    public float spd;

    public float blinkTime;

    public float timer;

    public bool goPos2;

    public int point;
}
