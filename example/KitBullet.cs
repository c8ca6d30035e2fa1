using UnityEngine;

/// <summary>
/// The sniper kit's part, played by the example: a bullet flies straight at its target and tells the
/// action preset what it sees, as the kit's bullet does (first sight at once, the target near within
/// 10 units, then the hit). As the kit's bullet does, a hit kills a target that carries the kit's
/// Status: one of its dead bodies takes its place.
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
		var status = target.GetComponent<Status>();
		if (status != null)
		{
			Instantiate(status.deadbody[Random.Range(0, status.deadbody.Length)], target.transform.position, target.transform.rotation);
			Destroy(target.gameObject);
		}
		Destroy(gameObject);
	}
}
