/*
 * Drives the action camera through one bullet's flight by overriding the preset's shot, detection
 * and hit callbacks, each of which edits the shared ActionCam and then calls the base handler.
 * Shoot puts the camera behind the bullet. FirstDetected and TargetDetected switch to an offset
 * follow view with slow motion, each guarded by a camera flag. TargetHited stops following and
 * turns the camera to the struck target.
 */
using UnityEngine;

public class AP_BulletFollowPreset : AS_ActionPreset
{
    public float ZoomMulti = 1;

    public override void Shoot(GameObject bullet){
		// With no ActionCam assigned each handler returns at once, which also skips the base call.
		if (!ActionCam)
			return;
		// Clearing InAction here lets the FirstDetected branch run once the bullet is detected.
		ActionCam.InAction = false;
        ActionCam.ObjectLookAt = bullet;
        ActionCam.ObjectFollowing = bullet;
        // With ZoomMulti 1, the camera sits 1 unit behind the bullet along its forward direction.
        ActionCam.SetPosition(bullet.transform.position - bullet.transform.forward * ZoomMulti, false);
        base.Shoot(bullet);
    }

    public override void FirstDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
		if (!ActionCam)
			return;
		if (!ActionCam.InAction)
        {
            ActionCam.ObjectLookAt = bullet.gameObject;
            ActionCam.ObjectFollowing = bullet.gameObject;
            ActionCam.Follow = true;
            // With ZoomMulti 2, the camera is placed 2 units to the bullet's right and 4 units
            // behind it.
            ActionCam.SetPosition(bullet.transform.position + bullet.transform.right * ZoomMulti - bullet.transform.forward * 2 * ZoomMulti, false);
            ActionCam.ActionBullet(10);
            ActionCam.SlowmotionNow(0.1f,10);
        }
        base.FirstDetected(bullet, target, point);
    }

    public override void TargetDetected(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
		if (!ActionCam)
			return;
		// The follow view is set up only while the camera has not yet recorded a hit.
		if (!ActionCam.HitTarget)
        {
            ActionCam.ObjectLookAt = bullet.gameObject;
            ActionCam.ObjectFollowing = bullet.gameObject;
            ActionCam.ActionBullet(10);
            ActionCam.Slowmotion(0.01f, 2);
            ActionCam.Follow = true;
            ActionCam.SetPosition(bullet.transform.position + bullet.transform.right * ZoomMulti - bullet.transform.forward * ZoomMulti, ActionCam.Detected);
        }
        base.TargetDetected(bullet, target, point);
    }

    public override void TargetHited(AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
    {
		if (!ActionCam)
			return;
		ActionCam.Follow = false;
        ActionCam.ObjectFollowing = null;
        ActionCam.ObjectLookAt = target.gameObject;
        ActionCam.ActionBullet(3);
        ActionCam.Slowmotion(0.05f, 1.5f);
        // The camera keeps its current position and only changes what it looks at.
        ActionCam.SetPosition(ActionCam.transform.position, true);
        base.TargetHited(bullet, target, point);
    }
}
