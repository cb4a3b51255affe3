/*
 * Breaks this object apart five seconds after start. Each child becomes a sibling that follows its
 * own looping path from source and fires a fast spiral, and then this object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class DeformerScript : MonoBehaviour
{
    public GameObject source;

    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<RandomMovement>().source = source.transform.FindChild("MainSource").gameObject;
        StartCoroutine(test());

    }

    IEnumerator test()
    {
        yield return new WaitForSeconds(5.0f);
        Deform();
    }

    public void Deform()
    {
        // The count is taken before the loop because reparenting removes children. The loop
        // therefore always takes child 0, which shifts to the next child as each one leaves.
        int count = transform.GetChildCount();

        for (int i = 0; i < count; i++)
        {
            GameObject go = transform.GetChild(0).gameObject;
            go.collider.enabled = true;

            go.transform.parent = gameObject.transform.parent;

            RandomMovement rMovement = go.AddComponent<RandomMovement>();

            rMovement.delay = 0;
            rMovement.time = 1;


            // Paths start at the source's child i+1, so its first child is skipped, and source
            // needs at least count+1 children.
            GameObject src = source.transform.GetChild(i + 1).gameObject;

            rMovement.source = src;
            rMovement.i = i;
            rMovement.loop = true;
            rMovement.startFromFirstPoint = false;

            go.transform.GetChild(1).GetComponent<Cannon>().mBulletPattern = Constant.Bullet_Pattern.SPIRAL;
            go.transform.GetChild(1).GetComponent<Cannon>().bulletSpeed = 3f;
            go.transform.GetChild(1).GetComponent<Cannon>().rateOfFire = 0.05f;
        }
        
        Destroy(gameObject);
    }
}
