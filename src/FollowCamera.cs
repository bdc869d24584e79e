/*
 * Eases the camera each LateUpdate toward the target plus the current offset while turning it to
 * face the target; DiceManager swaps that offset through Reset and SetResultMode.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    Vector3 _StartPos;
    Quaternion _StartRot;

    public Transform _Target;
    public Vector3 _Offset;
    public Vector3 _ResultOffset;
    
    Vector3 _CurrentOffset;

    public float _PosSmooth = 1.0f;
    public float _RotSmooth = 5.0f;
    
    void Start()
    {
        _StartPos = transform.position;	
        _StartRot = transform.rotation;
        
        transform.LookAt(_Target);
    }
    
    public void Reset()
    {
        transform.position = _StartPos;
        transform.rotation = _StartRot;
        
        _CurrentOffset = _Offset;
    }
    
    public void SetResultMode()
    {
        _CurrentOffset = _ResultOffset;
    }
    
    void LateUpdate()
    {
        // Lerp with t = deltaTime * smoothing covers a fixed share of the remaining gap each
        // frame: at 60 fps with _PosSmooth 1, that is about 1.7% per frame.
        Vector3 targetPos = _Target.position;
		
		//Position
		transform.position = Vector3.Lerp(transform.position, targetPos + _CurrentOffset, Time.deltaTime * _PosSmooth);
        
        //Rotation
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(targetPos - transform.position), Time.deltaTime * _RotSmooth);
        
    }
}
