/*
 * Keeps static ammo counts for three weapons and shows the selected weapon's count on the Text
 * component of this object. Awake resets the counts and shows only the machine-gun icon. Each
 * frame, Update reads WeaponSwitching.Weapon (0 machine gun, 2 shotgun, 1 RPG), writes that count,
 * shows only the matching icon and colours the text um while ammo remains and dois at zero. Firing
 * scripts such as tiroRay3 decrement the static counts directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class ammoManager : MonoBehaviour {

	/// <summary>
	/// Static so any firing script can spend ammo without holding a reference to this component.
	/// </summary>
	public static int bulletsMachine;
	public static int bullets12;
    public static int bulletsRPG;
    public Image MachineImage;
	public Image ShotgunImage;
    public Image RpgImage;

    public Color um;
	public Color dois;
	
	private Text text;

    private void Awake()
    {
        text = GetComponent<Text>();
        bulletsMachine = 200;
        bullets12 = 50;
        bulletsRPG = 100;
        MachineImage.enabled = true;
        ShotgunImage.enabled = false;
        RpgImage.enabled = false;
    }

    private void Update()
	{
		// A Weapon value other than 0, 1 or 2 matches no branch, so text, colour and icons keep
		// their last state.
		if (WeaponSwitching.Weapon == 0) {
			text.text = string.Empty + bulletsMachine;
			MachineImage.enabled = true;
			ShotgunImage.enabled = false;
            RpgImage.enabled = false;
            if (bulletsMachine > 0)
            {

                text.color = um;
            } else
            {
                text.color = dois;
            }
		}

		if (WeaponSwitching.Weapon == 2) {
			text.text = string.Empty + bullets12;
			MachineImage.enabled = false;
			ShotgunImage.enabled = true;
            RpgImage.enabled = false;
            if (bullets12 > 0)
            {

                text.color = um;
            } else
            {
                text.color = dois;
            }
        }

        if (WeaponSwitching.Weapon == 1) {
			text.text = string.Empty + bulletsRPG;
			MachineImage.enabled = false;
			ShotgunImage.enabled = false;
            RpgImage.enabled = true;
            if (bulletsRPG > 0)
            {

                text.color = um;
            } else
            {
                text.color = dois;
            }
        }
    }

}
