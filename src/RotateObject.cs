/*
 * Turns its object while the mouse drags over its collider, horizontal motion about the up axis,
 * vertical about right.
 */
using UnityEngine;

public class rotateObject : MonoBehaviour
{
 public float rotationSpeed = 1.0f;
 void Start()
 {  
 }

 void Update()
 { 
    
 }

 void OnMouseDrag()
 {
 float rotX =Input.GetAxis("Mouse X")*rotationSpeed*Mathf.Deg2Rad;
 float rotY =Input.GetAxis("Mouse Y")*rotationSpeed*Mathf.Deg2Rad;

 transform.RotateAround(Vector3.up, -rotX);
 transform.RotateAround(Vector3.right, rotY);
 }

 
}
