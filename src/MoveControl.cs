/*
 * Holds the forward and back button states as static flags that PlayerMoveController1 reads each
 * physics step; press handlers set them and release handlers clear them.
 */
using UnityEngine;

public class MoveControl : MonoBehaviour {
    public static bool mForward;
    public static bool mBack;

    void Start() {
        mBack = false;
        mForward = false;
    }

    public void MoveForward () {
		mForward = true;
	}

	public void StopForward () {
		mForward = false;
	}

    public void MoveBack () {
		mBack = true;
	}

	public void StopBack () {
		mBack = false;
	}
}
