/*
 * Six seconds after Start, counts a blast, spawns the explosion effect and kills every object
 * tagged "Enemy" or "bomber" within six units, then destroys itself.
 */
using UnityEngine;

public class explosion : MonoBehaviour
{
    public GameObject Explosive;
    public GameObject EnemyDead;
    private GameObject[] Enemies;
    private GameObject[] Enemies1;
    // Use this for initialization
	void Start ()
    {
        Invoke("Explosion", 6f);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    void Explosion()
    {
        LevelResultWindow.Blast++;
        Enemies = GameObject.FindGameObjectsWithTag("Enemy");
        Enemies1 = GameObject.FindGameObjectsWithTag("bomber");
        Instantiate(Explosive, transform.position, Quaternion.identity);
        for (int i = 0; i < Enemies.Length; i++)
        {
             // The distance is cut to an integer before the test, so 5.9 becomes 5 and counts,
             // while 6.2 becomes 6 and does not.
             int d = (int)Vector3.Distance(gameObject.transform.position, Enemies[i].transform.position);
             if (d < 6)
             {
                 // The dead body is placed at ground height, y 0, with the victim's rotation, and
                 // is removed after three seconds.
                 GameObject h = (GameObject)Instantiate(EnemyDead, new Vector3(Enemies[i].transform.position.x, 0f, Enemies[i].transform.position.z), Enemies[i].transform.rotation);
                 Destroy(Enemies[i].gameObject);
                 Destroy(h, 3f);
             }
        }
        for (int x = 0; x < Enemies1.Length; x++)
        {
           int b = (int)Vector3.Distance(gameObject.transform.position, Enemies1[x].transform.position);
            if (b < 6)
            {
                 GameObject m = (GameObject)Instantiate(EnemyDead, new Vector3(Enemies1[x].transform.position.x, 0f, Enemies1[x].transform.position.z), Enemies1[x].transform.rotation);
                 Destroy(Enemies1[x].gameObject);
                 Destroy(m, 3f);
            }   
        }
        
        Destroy(gameObject);
    }
}
