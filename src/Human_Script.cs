/*
 * Walks a pooled human toward the scene's Brain object, turning to face it. Tapping it ends the
 * game, and reaching the brain hides it and awards 5 score and 5 brains.
 */
using UnityEngine;

public class Human_Script : MonoBehaviour
{
    #region MEMBER_VARS
    private float speed;
    private Vector3 brainPosition;

	private int scoresToAdd;
	private int brainsToAdd;

	private GameObject humanDialog;

	#endregion
	void Start ()
	{
			// The target position is read once at Start, so moving the Brain object later does not
			// redirect humans already spawned.
			brainPosition = GameObject.Find("Brain").transform.position;
			humanDialog = GameObject.Find("HumanDialog");
		speed = 2.0f;
		scoresToAdd = 5;
		brainsToAdd = 5;
    }

    void Update()
    {
        MoveTowardsBrain();
        LookAtBrain();
    }

    private void MoveTowardsBrain()
    {
        // Moves at most speed×deltaTime (2 units per second) without passing the target.
        transform.position 		= Vector2.MoveTowards(transform.position, brainPosition, speed * Time.deltaTime);
    }

    private void LookAtBrain()
    {
        Vector3 difference 		= brainPosition - transform.position;
        
		float rotationZ 		= Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;

        Quaternion targetRotation 	= Quaternion.AngleAxis(rotationZ, Vector3.forward);
        // The factor deltaTime×10 turns smoothly toward the brain. Turning continues after
        // SetSpeedToZero stops the movement.
        transform.rotation 			= Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 10);
    }

	void ShowHumanDialog()
	{
			humanDialog.transform.position = transform.position;
			humanDialog.SetActive(true);
	}

    public void Hit()
    {
			ShowHumanDialog();
		GameController_Script.instance.Vibrate();
        GameController_Script.instance.GameOver();
    }

    public void ReachedTheBrain()
    {
		//HUMAN DESTROYED!!
        this.gameObject.SetActive(false);
        GameController_Script.instance.AddScore(scoresToAdd);
        GameController_Script.instance.AddBrain(brainsToAdd);
    }

    public void SetSpeedToZero()
    {
        speed = 0;
    }
}
