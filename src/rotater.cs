/*
 * Spins this object about world axes through its own position, at degrees per second scaled by
 * Time.deltaTime. In automatic mode it turns about right, up and forward each frame. With manual
 * set, only the Horizontal and Vertical input axes drive it, and zSpeed is unused.
 */
using System;
using UnityEngine;

[Serializable]
public class rotater : MonoBehaviour
{
    public float xSpeed;

    public float ySpeed;

    public float zSpeed;

    public bool manual;
    public rotater()
    {
        // By default each axis turns at 1 degree per second.
        this.xSpeed = 1;
        this.ySpeed = 1;
        this.zSpeed = 1;
    }
    public virtual void Update()
    {
        if (!this.manual)
        {
            // As the names stand, ySpeed drives the turn about Vector3.right and xSpeed the turn
            // about Vector3.up.
            this.transform.RotateAround(this.transform.position, Vector3.right, this.ySpeed * Time.deltaTime);
            this.transform.RotateAround(this.transform.position, Vector3.up, this.xSpeed * Time.deltaTime);
            this.transform.RotateAround(this.transform.position, Vector3.forward, this.zSpeed * Time.deltaTime);
            return;
        }

        // For example, xSpeed 90 with Horizontal held at 1 for 0.5 s turns the object 45 degrees
        // about up.
        if (Input.GetAxis("Horizontal") != 0)
            this.transform.RotateAround(this.transform.position, Vector3.up,
                Input.GetAxis("Horizontal") * this.xSpeed * Time.deltaTime);
        if (Input.GetAxis("Vertical") != 0)
            this.transform.RotateAround(this.transform.position, Vector3.right,
                Input.GetAxis("Vertical") * this.ySpeed * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
