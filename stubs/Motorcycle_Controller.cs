// Stand-in for the bike's physics: the touch buttons' flags, and plain motion along X. The lean left
// and right is kept in its flags only, as nothing here draws it.
using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour
{
	public bool isAccBtn, isBrakeBtn, isLeftBtn, isRightBtn, isJump, isNos;
	const float speed = 10, jumpSpeed = 5, nosPush = 5;
	float climb;

	void Update ()
	{
		Vector3 p = transform.position;
		if (isAccBtn && !isBrakeBtn)
			p.x += speed * Time.deltaTime;
		if (isNos) {
			p.x += nosPush;
			isNos = false;
		}
		if (isJump) {
			climb = jumpSpeed;
			isJump = false;
		}
		p.y = System.Math.Max (0, p.y + climb * Time.deltaTime);
		climb = p.y > 0 ? climb - 9.8f * Time.deltaTime : 0;
		transform.position = p;
	}
}
