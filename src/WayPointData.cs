/*
 * Pairs a 2D point with a speed; both are stored fields exposed through get/set properties with no
 * validation.
 */
using UnityEngine;

public class WayPointData
{
    Vector2 mPoint;
    float mSpeed;

    public WayPointData(Vector2 _Points, float _Speed)
    {
        this.mPoint = _Points;
        this.mSpeed = _Speed;
    }
    public Vector2 Points
    {
        get { return mPoint; }
        set { mPoint = value; }
    }

    public float Speed
    {
        get { return mSpeed; }
        set { mSpeed = value; }
    }

}
