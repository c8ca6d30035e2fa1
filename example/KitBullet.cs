using UnityEngine;

/// <summary>
/// The sniper kit's part, played by the example: a bullet flies straight at its target and tells the
/// action preset what it sees, as the kit's bullet does (first sight at once, the target near within
/// 10 units, then the hit). It does no damage: that is the kit's, not the game's.
/// </summary>
public class KitBullet : MonoBehaviour
{
	public AS_ActionPreset preset;
	public AS_BulletHiter target;
	public float speed = 200;
	private bool seen;
	private bool near;

	void Update()
	{
		var bullet = GetComponent<AS_Bullet>();
		Vector3 to = target.transform.position - transform.position;
		if (!seen)
		{
			seen = true;
			preset.FirstDetected(bullet, target, target.transform.position);
		}
		if (!near && to.magnitude <= 10)
		{
			near = true;
			preset.TargetDetected(bullet, target, target.transform.position);
		}
		if (speed * Time.deltaTime < to.magnitude)
		{
			transform.position += to.normalized * speed * Time.deltaTime;
			return;
		}
		transform.position = target.transform.position;
		preset.TargetHited(bullet, target, target.transform.position);
		Destroy(gameObject);
	}
}
