using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Fires copies of its bullet template from Start until triggerOff: straight along its up axis, or
/// in a spiral turning 15 degrees further each shot. It moves its live bullets and destroys them
/// after BULLET_LIFE seconds.
/// </summary>
public class Cannon : MonoBehaviour {

	private const float BULLET_LIFE = 3f;
	private const float SPIRAL_STEP = 15f;

	public Constant.Bullet_Pattern mBulletPattern;
	public float bulletSpeed = 5f;
	public float rateOfFire = 0.2f;
	public GameObject bullet;

	private bool firing = true;
	private float angle;
	private List<Transform> bullets = new List<Transform>();
	private List<float> firedAt = new List<float>();

	IEnumerator Start()
	{
		while(firing)
		{
			GameObject shot = (GameObject)Instantiate(bullet, transform.position, transform.rotation * Quaternion.Euler(0f, 0f, angle));
			shot.SetActive(true);
			bullets.Add(shot.transform);
			firedAt.Add(Time.time);
			if(mBulletPattern == Constant.Bullet_Pattern.SPIRAL)
				angle += SPIRAL_STEP;
			yield return new WaitForSeconds(rateOfFire);
		}
	}

	void Update()
	{
		for(int i = bullets.Count - 1; i >= 0; i--)
		{
			if(Time.time - firedAt[i] >= BULLET_LIFE)
			{
				Destroy(bullets[i].gameObject);
				bullets.RemoveAt(i);
				firedAt.RemoveAt(i);
			}
			else
				bullets[i].Translate(Vector3.up * bulletSpeed * Time.deltaTime);
		}
	}

	public void triggerOff()
	{
		firing = false;
	}
}
