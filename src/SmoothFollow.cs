using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
    /// <summary>
    /// Inspector values saved on the component replace these defaults.
    /// </summary>
    public SmoothFollow()
    {
        distance = 10.0f;
        height = 5.0f;
        heightDamping = 2.0f;
        rotationDamping = 3.0f;
    }

    /// <summary>
    /// Runs in LateUpdate so the camera uses the target's position after it has moved this frame.
    /// </summary>
    public virtual void LateUpdate()
    {

            // Early out if we don't have a target
            if (!target) return;

            // Calculate the current rotation angles
            float wantedRotationAngle = target.eulerAngles.y;
            float wantedHeight = target.position.y + height;

            float currentRotationAngle = transform.eulerAngles.y;
            float currentHeight = transform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            // Convert the angle into a rotation
            Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            transform.position -= currentRotation * Vector3.forward * distance;

            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

            // Always look at the target
            transform.LookAt(target);

    }
    public Transform target;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;
}
