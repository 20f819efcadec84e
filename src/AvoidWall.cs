/*
 * Steers an object across the horizontal plane away from four walls that are told apart by name.
 * Each frame Update asks Force for a push, divides it by mass, adds the result to velocity and
 * moves the transform, then turns forward a little toward the velocity. Force probes with three
 * rays cast from the object's position at a fixed height of 2: one straight ahead and two
 * diagonals. The closer the rays hit, the larger the push, and its direction is a fixed world axis
 * chosen by the wall's name, not the hit normal.
 */
using UnityEngine;

public class AvoidWall : MonoBehaviour
{

    private Animator ani;
    private Rigidbody rig;
    /// <summary>
    /// Reach of all three probe rays; each ray's push is this length minus its hit distance. Start
    /// sets it to 5 and replaces any Inspector value, as it also does for mass and velocity.
    /// </summary>
    public float spinLength;

    public float mass;
    /// <summary>
    /// Current velocity in world units per second, integrated by Update and starting at (1, 0, 1)
    /// from Start.
    /// </summary>
    public Vector3 velocity;
    // Use this for initialization
    void Start()
    {
        ani = GetComponent<Animator>();
        rig = GetComponent<Rigidbody>();

        spinLength = 5;
        mass = 1.0f;
        velocity = new Vector3(1f, 0f, 1);
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 force = Force();
        // Clearing y keeps the motion flat on the plane.
        force.y = 0;
        force.y = 0;

        // With mass 1 from Start the acceleration equals the force, so a push of (0, 0, -3) at a
        // deltaTime of 0.02 lowers velocity.z by 0.06 that frame.
        Vector3 acceleration = force / mass;
        velocity += acceleration * Time.deltaTime;

        transform.position += velocity * Time.deltaTime;

        // Turning is skipped below a speed of 0.1 (0.01 squared), so a near-zero velocity does not
        // swing the heading around.
        if (velocity.sqrMagnitude > 0.01)
        {
            // Slerp with t = deltaTime moves the heading only that fraction of the way each frame,
            // about 1/60 at 60 fps, so the turn is gradual; y is zeroed afterward to keep the
            // object upright.
            Vector3 forwardMoveDirection = Vector3.Slerp(transform.forward, velocity, Time.deltaTime);
            forwardMoveDirection.y = 0;
            transform.forward = forwardMoveDirection;
        }
    }

    /// <summary>
    /// Returns the steering push, or zero when no ray hits anything within spinLength.
    /// </summary>
    Vector3 Force()
    {
        Vector3 force = new Vector3(0, 0, 0);
        RaycastHit front, left, right;
        // The ray origin keeps the object's x and z but fixes y at 2, so the probes run at the
        // same height whatever the object's own height.
        Vector3 jialu = transform.position;//空气墙
        jialu.y = 2;
        // The diagonals point 4 forward and 2 sideways. Raycast normalizes the direction, so their
        // reach is capped by spinLength and not by their own length of about 4.47.
        Vector3 leftDirec = transform.forward * 4.0f - transform.right * 2.0f;
        Vector3 rightDirec = transform.forward * 4.0f + transform.right * 2.0f;

        //画出三条检测线段
        Debug.DrawLine(jialu, jialu + transform.forward * spinLength, Color.red);
        Debug.DrawLine(jialu, jialu + leftDirec, Color.green);
        Debug.DrawLine(jialu, jialu + rightDirec, Color.green);

        //线段检测碰撞
        bool isLeftTouch = Physics.Raycast(jialu, leftDirec, out left, spinLength);
        bool isFrontTouch = Physics.Raycast(jialu, transform.forward, out front, spinLength);
        bool isRightTouch = Physics.Raycast(jialu, rightDirec, out right, spinLength);

        if (isFrontTouch || isRightTouch || isLeftTouch)
        {
            float leftdis = 0, frontdis = 0, rightdis = 0;

            if (isFrontTouch)
            {
                // This is closeness, not distance: with spinLength 5, a hit at 3 gives 2 and a hit
                // at 4.9 gives 0.1. A ray that misses adds 0.
                frontdis = spinLength - Vector3.Magnitude(front.point - jialu); ;
            }
            if (isRightTouch)
            {
                rightdis = spinLength - Vector3.Magnitude(right.point - jialu); ;
            }

            if (isLeftTouch)
            {
                leftdis = spinLength - Vector3.Magnitude(left.point - jialu);
            }

            // The sum from all rays scales the push. A front hit at 3 (giving 2) plus a left hit
            // at 4 (giving 1) makes 3.
            float sumdis = rightdis + leftdis + frontdis;

            // A ray that misses leaves its hit without a collider, which is why each check tests
            // for null. Each wall name adds its own axis once, however many rays hit it, so near a
            // corner two walls add two axes: wall0 pushes toward -z, wall1 toward +z, wall2 toward
            // +x and wall3 toward -x.
            if ((front.collider != null && front.collider.gameObject.name == "wall0") || (left.collider != null && left.collider.gameObject.name == "wall0") || (right.collider != null && right.collider.gameObject.name == "wall0"))
            {
                Vector3 direction = new Vector3(0, 0, -1);
                force = force + direction * sumdis;
                Debug.DrawLine(front.point, front.point + sumdis * force, Color.green);
                Debug.DrawLine(left.point, left.point + sumdis * force, Color.green);
                Debug.DrawLine(right.point, right.point + sumdis * force, Color.green);
            }

            if ((front.collider != null && front.collider.gameObject.name == "wall1") || (left.collider != null && left.collider.gameObject.name == "wall1") || (right.collider != null && right.collider.gameObject.name == "wall1"))
            {
                Vector3 direction = new Vector3(0, 0, 1);
                force = force + direction * sumdis;
                Debug.DrawLine(front.point, front.point + sumdis * force, Color.green);
                Debug.DrawLine(left.point, left.point + sumdis * force, Color.green);
                Debug.DrawLine(right.point, right.point + sumdis * force, Color.green);
            }

            if ((front.collider != null && front.collider.gameObject.name == "wall2") || (left.collider != null && left.collider.gameObject.name == "wall2") || (right.collider != null && right.collider.gameObject.name == "wall2"))
            {
                Vector3 direction = new Vector3(1, 0, 0);
                force = force + direction * sumdis;
                Debug.DrawLine(front.point, front.point + sumdis * force, Color.green);
                Debug.DrawLine(left.point, left.point + sumdis * force, Color.green);
                Debug.DrawLine(right.point, right.point + sumdis * force, Color.green);

            }
            if ((front.collider != null && front.collider.gameObject.name == "wall3") || (left.collider != null && left.collider.gameObject.name == "wall3") || (right.collider != null && right.collider.gameObject.name == "wall3"))
            {
                Vector3 direction = new Vector3(-1, 0, 0);
                force = force + direction * sumdis;
                Debug.DrawLine(front.point, front.point + sumdis * force, Color.green);
                Debug.DrawLine(left.point, left.point + sumdis * force, Color.green);
                Debug.DrawLine(right.point, right.point + sumdis * force, Color.green);

            }
        }

        return force;
    }
}
