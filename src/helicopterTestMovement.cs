/*
 * Moves its transform in local space each frame according to public flags. Back takes precedence
 * over ahead, and left over right. The destroy flag forces speed 60, shows Fire, drifts the
 * helicopter diagonally and repeats a three-second rotor speed sequence on RotorRotationScript.
 * Fire and RotorRotationScript must be assigned before destroy is set.
 */
using UnityEngine;
using System.Collections;

public class helicopterTestMovement : MonoBehaviour {
	
	public float Speed = 20.0f;
	
	public bool IsBack = false;
	public bool IsAhead = false;
	public bool IsLeft = false;
	public bool IsRight = false;
	public bool IsDestroy = false;
	public bool IsDamaged = false;
	
	public GameObject Fire = null;
	public GameObject Splinters = null;
	
	public RotorRotation RotorRotationScript = null;
	
	private bool IsAnimatingRotorMalfunction = false;
	
	// Use this for initialization
	void Start () {
	}
	
	
	void Update()
	{
		if(IsBack)
		{
			MoveBack();
		}
		else if(IsAhead)
		{
			MoveAhead();
		}
		
		if(IsLeft)
		{
			StrafeLeft();
		}
		else if(IsRight)
		{
			StrafeRight();
		}
		
		if(IsDamaged)
		{
		}
		
		if(IsDestroy)
		{
			Speed = 60;
			Fire.SetActive(true);
			
			StrafeLeft();
			MoveAhead();
			
			if(!IsAnimatingRotorMalfunction)
			{
				// The flag is set before the coroutine's first yield, so it is already true when
				// StartCoroutine returns and no second copy starts. The sequence restarts on the
				// next frame for as long as destroy holds.
				StartCoroutine(RotorMalfunction());
			}
		}
	}
	
	IEnumerator RotorMalfunction()
	{
		IsAnimatingRotorMalfunction = true;
		
		RotorRotationScript.RotorRotationSpeed = 500;
		yield return new WaitForSeconds(1.0f);
		RotorRotationScript.RotorRotationSpeed = 100;
		yield return new WaitForSeconds(1.0f);
		RotorRotationScript.RotorRotationSpeed = -500;
		yield return new WaitForSeconds(1.0f);
		
		IsAnimatingRotorMalfunction = false;
	}
	
	private void MoveAhead()
	{
		// Ahead is local negative Y, so this model faces along its downward axis.
		transform.Translate(Vector3.down*Speed*Time.deltaTime);
	}
	
	private void MoveBack()
	{
		transform.Translate(Vector3.up*Speed*Time.deltaTime);
	}
	
	private void StrafeLeft()
	{
		transform.Translate(Vector3.left*Speed*Time.deltaTime);
	}
	
	private void StrafeRight()
	{
		transform.Translate(Vector3.right*Speed*Time.deltaTime);
	}
}
