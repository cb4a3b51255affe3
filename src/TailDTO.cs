/*
 * Inspector-set X and Y magnitudes carried as a component.
 */
using UnityEngine;

public class TailDTO : MonoBehaviour
{
    public float XMAGNITUDE;
    public float YMAGNITUDE;


}
