/*
 * First-person touch controller: Awake reads the speeds from DATA6 to DATA8 once, the right touch
 * pad turns the view each physics step, and MoveControl's static flags choose the walking
 * direction passed to the CharacterController. A second, progressive look mode driven by touch
 * events runs only after ContinuousRightController is set to false.
 */
using UnityEngine;

public class PlayerMoveController1 : MonoBehaviour {                                                                                      


    public float speedMovements = 5;
    public float speedContinuousLook = 100;
    public float speedContinuousLookY = 100;
    public float speedProgressiveLook = 3000;

    private CollisionFlags m_CollisionFlags;
    public SimpleTouchController rightController;
    bool continuousRightController;

    public bool ContinuousRightController { set { continuousRightController = value; } }

    public float m_StickToGroundForce;
    CharacterController chac;

    Vector2 prevRightTouchPos;
    Vector3 m_MoveDir = Vector3.zero;

    void Awake(){
        continuousRightController = true;
        chac = GetComponent<CharacterController>();

        rightController.TouchEvent += RightController_TouchEvent;
        rightController.TouchStateEvent += RightController_TouchStateEvent;
        // These speeds are read only here, so slider changes apply once this object is created
        // again.
        speedContinuousLookY = DATA6.sensVert;
        speedContinuousLook = DATA7.sensH;
        speedMovements = DATA8.sensM;
        
    }

    void RightController_TouchStateEvent(bool touchPresent)
    {
        if (!continuousRightController)
        {
            // Resetting to zero on each touch-state change makes the first TouchEvent difference
            // equal to the whole touch position.
            prevRightTouchPos = Vector2.zero;
        }
    }

    void RightController_TouchEvent(Vector2 value)
    {
        if (!continuousRightController)
        {
            Vector2 diffPos = value - prevRightTouchPos;
            prevRightTouchPos = value;

            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x - diffPos.y * Time.deltaTime * speedProgressiveLook, transform.localEulerAngles.y + diffPos.x * Time.deltaTime * speedProgressiveLook, 0);
        }
    }

    private void FixedUpdate()
    {
        RaycastHit hitInfo;
        Physics.SphereCast(transform.position, chac.radius, Vector3.down, out hitInfo,
                               chac.height/2f, Physics.AllLayers, QueryTriggerInteraction.Ignore);

        // The downward stick force replaces whatever y the previous step's forward vector had.
        m_MoveDir.y = -m_StickToGroundForce;

        LookR();

        // Move uses the direction computed at the end of the previous step, so a button press
        // takes effect one physics step later.
        m_CollisionFlags = chac.Move(m_MoveDir * Time.fixedDeltaTime);

        // With both flags true no branch matches, and m_MoveDir stays as it was.
        if (MoveControl.mForward == true && MoveControl.mBack == false) {
            m_MoveDir = transform.forward * speedMovements;
        }
        if (MoveControl.mBack == true && MoveControl.mForward == false) {
            m_MoveDir = -transform.forward * speedMovements;
        }
        if (MoveControl.mBack == false && MoveControl.mForward == false) {
            m_MoveDir = new Vector3(0, 0, 0);
        }
    }

    private void LookR()
    {
        // Inside FixedUpdate Time.deltaTime returns the fixed step, so touch x 0.5 with speed 100
        // and a 0.02 step adds 1 degree of yaw per step; roll is always set to 0.
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x - rightController.GetTouchPosition.y * Time.deltaTime * speedContinuousLookY, transform.localEulerAngles.y + rightController.GetTouchPosition.x * Time.deltaTime * speedContinuousLook, 0);
    }

    private void OnDestroy()
    {
        rightController.TouchEvent -= RightController_TouchEvent;
        rightController.TouchStateEvent -= RightController_TouchStateEvent;
    }
    
    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Rigidbody body = hit.collider.attachedRigidbody;

        // The early return happens only when the last Move touched from below alone; mixed flags
        // such as Below with Sides go on.
        if (m_CollisionFlags == CollisionFlags.Below)
        {
            return;
        }

        // Medic and Ammo pickups further down are reached only when the box has a non-kinematic
        // Rigidbody.
        if (body == null || body.isKinematic)
        {
            return;
        }
        body.AddForceAtPosition(chac.velocity * 0.1f, hit.point, ForceMode.Impulse);

        if(hit.gameObject.tag == "Medic"){
            medicalBox medCure = hit.transform.GetComponent<medicalBox>();
            medCure.Recompensa();
        }

        if(hit.gameObject.tag == "Ammo"){
            ammoBox amCure = hit.transform.GetComponent<ammoBox>();
            amCure.Recompensa();
        }
    }
}
