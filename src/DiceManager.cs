/*
 * Runs a throw-the-die loop. Reset returns the die to its start as kinematic and spins it about a
 * wandering random axis until an upward mouse drag is recorded as a swipe. RotateSequence then
 * releases the die to physics with an impulse from that swipe, switches the camera offset and
 * fades in a reset hint three seconds later. _HasSwiped is the flag that InputSequence sets and
 * RotateSequence polls. A see-through clone is mirrored below y = 0 every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class DiceManager : MonoBehaviour 
{
	public GameObject _Dice;
    Vector3 _StartPos;
    
    GameObject _MirrorDice;
    bool _HasSwiped;
    Vector3 _SwipeVector = Vector3.zero;
    
    public FollowCamera _Camera;
    public TextMesh _GUIText;
    
    public GameObject[] _ObjectsToParent;
    
    public Vector3 _RotVector;
    
    void Start()
    {
    	// The clone is made before the objects below are parented, so they do not appear in the
    	// mirror. Its collider and physics are disabled so that it only displays.
    	_MirrorDice = Instantiate(_Dice) as GameObject;
    	
    	_MirrorDice.collider.enabled = false;
    	_MirrorDice.rigidbody.isKinematic = true;
    	
    	Color mirrorColor = _Dice.renderer.material.color;
    	mirrorColor.a = 0.3f;
    	_MirrorDice.renderer.material.color = mirrorColor;
    	
		// Negative scale flips the clone's geometry to match the reflected pose set in
		// UpdateMirror.
		_MirrorDice.transform.localScale *= -1;
		
        _StartPos = _Dice.transform.position;
    	
    	for(int i = 0; i < _ObjectsToParent.Length; i++)
    	{
    		_ObjectsToParent[i].transform.parent = _Dice.transform;
    	}
    	
    	Reset();
    }
    
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)) Reset();
        
        if(Input.GetMouseButtonDown(0))
        {
        	StartCoroutine(InputSequence());
        }
        
        UpdateMirror();
    }
	
	
	IEnumerator InputSequence()
	{
		Vector3 startPos = Input.mousePosition;
    	
    	float timeCounter = 0;
    	
    	while(Input.GetMouseButton(0))
    	{
    		timeCounter += Time.deltaTime;
    		yield return null;
    	}
    	
    	Vector3 endPos = Input.mousePosition;
    	
    	Vector3 inputVector = endPos - startPos;
    	
    	inputVector.x /= Screen.width;
    	inputVector.y /= Screen.height;
    	
    	if(inputVector.y < 0) 
    	{
    		Debug.Log("Lower");
    		yield break;
    	}
    	
    	// Drag is measured as a fraction of the screen: from (100,200) to (300,800) on a 1000x2000
    	// screen gives (0.2, 0.3) and a swipe vector of (0.2, 1.3, 1.6). Downward drags are
    	// ignored, but a tap with no movement still throws with (0, 1, 1).
    	_SwipeVector = new Vector3(inputVector.x, 1 + inputVector.y, 1 + inputVector.y * 2);
    	_HasSwiped = true;
	}

    void UpdateMirror()
    {
        Vector3 pos = _Dice.transform.position;
        Quaternion rot = _Dice.transform.rotation;
        
        // (x, -y, z, -w) is the same rotation as (-x, y, -z, w), which is the die's rotation
        // reflected through the y = 0 plane; _RotVector adds a fixed extra rotation after it.
        Quaternion mirrorRot = new Quaternion(rot.x, -rot.y, rot.z, -rot.w) * Quaternion.Euler(_RotVector);
        
        pos.y *= -1;
        
        _MirrorDice.transform.position = pos;
        _MirrorDice.transform.rotation = mirrorRot;
    }

    void Reset()
    {
    	// Stopping every coroutine first ends any running spin or fade, so two RotateSequence
    	// loops never turn the die at once.
    	StopAllCoroutines();
    	
    	_GUIText.renderer.material.color = Color.clear;
    	
    	AudioManager.Instance.PlaySound("start");
        _Camera.Reset();
        
        _HasSwiped = false;
        
        _Dice.transform.position = _StartPos;
        _Dice.rigidbody.isKinematic = true;
        
        StartCoroutine(RotateSequence());
        
        // Started by name because the string form of StopCoroutine, used in RotateSequence, only
        // stops coroutines that were started this way.
        StartCoroutine("ShowInputInfo");
    }
	
	IEnumerator RotateSequence()
	{
		float rotateSpeed = 10;
		float axisRotateSpeed = 0.75f;
		Vector3 startAxis = UnityEngine.Random.onUnitSphere;
		Vector3 targetAxis = UnityEngine.Random.onUnitSphere;
		Vector3 currentAxis = startAxis;
        
        //CustomRotate
        float p = 0;
        
        // Each pass eases the spin axis from one random unit vector to the next over about 1.33 s,
        // since p grows by 0.75 per second. The inner check lets a swipe end a pass partway.
        while (!_HasSwiped)
        {
            p = 0;
            while (p < 1 && !_HasSwiped)
            {
                p += Time.deltaTime * axisRotateSpeed;
                currentAxis = Vector3.Lerp(startAxis, targetAxis, EaseType.easeInOutSine(p));
                _Dice.transform.RotateAround(currentAxis, rotateSpeed * Time.deltaTime);
                yield return null;
            }
            startAxis = targetAxis;
            targetAxis = UnityEngine.Random.onUnitSphere;
        }
        
        
        AudioManager.Instance.PlaySound("swipe");
        
        _Camera.SetResultMode();
        
        StopCoroutine("ShowInputInfo");
        StopCoroutine("ShowResetInfo");
        
        _GUIText.renderer.material.color = Color.clear;
		
		_Dice.rigidbody.isKinematic = false;

        _Dice.rigidbody.AddForce(_SwipeVector, ForceMode.Impulse);
        _Dice.rigidbody.AddTorque(Vector3.right * _SwipeVector.y * 0.1f + currentAxis * rotateSpeed * 0.01f, ForceMode.Impulse);
		
		
		yield return new WaitForSeconds(3);
		
		StartCoroutine("ShowResetInfo");
	}
	
	
	IEnumerator ShowInputInfo()
	{
		_GUIText.text = "Swipe up to throw";
		
		float p = 0;
		Color targetColor = Color.white;
		
		while(p < 1)
		{
			targetColor.a = p;
			_GUIText.renderer.material.color = targetColor;
			
			p += Time.deltaTime;
			yield return null;
		}
	}
	
	IEnumerator ShowResetInfo()
	{
		_GUIText.text = "Press 'Back' to Reset";
		
		float p = 0;
		Color targetColor = Color.white;
		
		while(p < 1)
		{
			targetColor.a = p;
			_GUIText.renderer.material.color = targetColor;
			
			p += Time.deltaTime;
			yield return null;
		}
	}
}
