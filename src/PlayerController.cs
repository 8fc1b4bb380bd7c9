/*
 * First-person controller. Each frame, while UIManager allows movement, it turns the view with the
 * mouse, moves the body over the ground, and casts a ray from the view to find the
 * InteractionScript being aimed at. The body turns left and right while its first child pitches up
 * and down, and the interaction ray follows that child. Aiming at a new object calls OnLookAway on
 * the old one and OnLookAt on the new one. Pressing E calls Clicked on the current target.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [SerializeField] private float MovementSpeed;
    [SerializeField] private float Height;
    [SerializeField] private float CrouchHeight;
    [SerializeField] private float InteractionRange;
    [SerializeField] private float RotationSpeed;
    [SerializeField] private float MinXRotation;
    [SerializeField] private float MaxXRotation;

    private Vector3 Rotation;
    private InteractionScript SelectedObject;

    /// <summary>
    /// Replaces zero or negative inspector values with 1 so movement, height and range stay usable;
    /// the pitch limits are left as set.
    /// </summary>
    private void Initialize()
    {
        if (MovementSpeed <= 0)
        {
            MovementSpeed = 1;
        }
        if (Height <= 0)
        {
            Height = 1;
        }
        if (CrouchHeight <= 0)
        {
            CrouchHeight = 1;
        }
        if (InteractionRange <= 0)
        {
            InteractionRange = 1;
        }
        if (RotationSpeed <= 0)
        {
            RotationSpeed = 1;
        }
    }

    void Start()
    {
        Initialize();
    }

    void Update()
    {
        if (UIManager.instance?.CanPlayerMove()==true)
        {
            Look();
            Movement();
            CheckInteraction();
        }
        else
        {
            // Runs on every frame that movement is blocked, clearing any interaction prompt.
            UIManager.instance.DisplayMessage("");
        }
    }

    private void Movement()
    {
        // Holding Left Shift doubles the speed, both here and in the per-frame cap of MoveTowards
        // below.
        float speed = Input.GetKey(KeyCode.LeftShift) ? MovementSpeed * 2 : MovementSpeed;
        Vector3 delta = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * speed;

        // A 1-unit ray in the move direction cancels the whole step if anything is that close, so
        // the player stops instead of sliding along walls.
        if (Physics.Raycast(transform.position, transform.forward * delta.z + transform.right * delta.x, out RaycastHit hit, 1))
        {
            return;
        }
        Vector3 newPosition = transform.position + transform.forward * delta.z + transform.right * delta.x;

        if (Physics.Raycast(transform.position, Vector3.down, out RaycastHit ray))
        {
            // The body is kept Height above the ground hit by a downward ray, or CrouchHeight
            // while Left Control is held. With no ground below, y is set to Height as a world
            // value.
            newPosition.y = ray.point.y + (Input.GetKey(KeyCode.LeftControl) ? CrouchHeight : Height);
        }
        else
        {
            newPosition.y = Height;
        }

        // The target lies up to speed units away, but each frame moves at most speed times
        // deltaTime; for example, speed 2 at 60 fps moves about 0.033 units per frame.
        transform.position = Vector3.MoveTowards(transform.position, newPosition, Time.deltaTime * speed);
    }

    private void Look()
    {
        Vector2 mouseDelta = new Vector2
        {
            x = Input.GetAxis("Mouse X"),
            y = Input.GetAxis("Mouse Y")
        };

        Rotation.x -= (mouseDelta.y * RotationSpeed);
        Rotation.y += (mouseDelta.x * RotationSpeed);
        // Only pitch is clamped, between MinXRotation and MaxXRotation; yaw keeps accumulating
        // without limit.
        Rotation.x = Mathf.Clamp(Rotation.x, MinXRotation, MaxXRotation);
        transform.rotation = Quaternion.Euler(Vector3.up * Rotation.y);
        transform.GetChild(0).localRotation = Quaternion.Euler(Vector3.right * Rotation.x);

    }

    private void CheckInteraction()
    {
        // The ray starts at the body but points along the pitched child, so aiming up or down
        // changes what is selected.
        if (Physics.Raycast(transform.position, transform.GetChild(0).forward, out RaycastHit hit, InteractionRange))
        {
            // GetComponent returns null for colliders without an InteractionScript, so hitting
            // such an object deselects the previous one.
            if (SelectedObject != hit.collider.GetComponent<InteractionScript>())
            {
                SelectedObject?.OnLookAway();
                SelectedObject = hit.collider.GetComponent<InteractionScript>();
                SelectedObject?.OnLookAt();
            }
        }
        else if (SelectedObject != null)
        {
            SelectedObject?.OnLookAway();
            SelectedObject = null;
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            if (SelectedObject == null)
            {
                return;
            }
            else
            {
                SelectedObject?.Clicked();
            }
        }
    }
}
