/*
 * Each frame, turns the object's forward axis opposite the camera's view, or along it if
 * reverseFace is set. The object's up follows the chosen Axis rotated by the camera, so the object
 * stays parallel to the screen.
 */
using UnityEngine;

public class Billboard : MonoBehaviour 
{
    private Camera referenceCamera;
    public bool reverseFace = false;
    
    public enum Axis { up, down, left, right, forward, back }
    public Billboard.Axis axis;
    
    public Vector3 GetAxis(Billboard.Axis refAxis) 
    {
        switch (refAxis) 
        {
	        case Billboard.Axis.down:
            	return Vector3.down;
        	case Billboard.Axis.forward:
            	return Vector3.forward;
       	 	case Billboard.Axis.back:
            	return Vector3.back;
        	case Billboard.Axis.left:
            	return Vector3.left;
        	case Billboard.Axis.right:
            	return Vector3.right;
    	}
    	
    	// Axis.up is the default
    	return Vector3.up;
    }
    
    void Awake() 
    {
        // The camera is looked up only once, so a later change of main camera is not followed.
        if (!referenceCamera)
            referenceCamera = Camera.main;
    }
    
    void Update()
    {
    	Vector3 targetPos    = transform.position + 
            referenceCamera.transform.rotation * (reverseFace ? Vector3.forward : Vector3.back);
    	Vector3 targetOrient = referenceCamera.transform.rotation * GetAxis(axis);
    	
    	transform.LookAt(targetPos, targetOrient);
    }
}
