/*
 * Moves a CharacterController once per physics step from the movement axes, with jumping and
 * steady gravity.
 */
using UnityEngine;

[System.Serializable]

[RequireComponent (typeof (CharacterController))]
public class FPSWalker : MonoBehaviour {
	
public float speed = 6.0f;
public float jumpSpeed = 8.0f;
public float gravity = 20.0f;

private Vector3 moveDirection = Vector3.zero;
private bool grounded = false;

public virtual void  FixedUpdate() {
    // Input and jump are read only if the previous move touched ground, so horizontal velocity
    // stays unchanged through the air.
    if(grounded) {
        moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        moveDirection = transform.TransformDirection(moveDirection);
        moveDirection *= speed;

        if(Input.GetButton("Jump"))
            moveDirection.y = jumpSpeed;
    }

    moveDirection.y -= gravity * Time.deltaTime;
    CollisionFlags flags = ((CharacterController)GetComponent(typeof(CharacterController))).Move(moveDirection * Time.deltaTime);
    // The next step's grounded check uses this result.
    grounded = (flags & CollisionFlags.CollidedBelow) != 0;
}
}
