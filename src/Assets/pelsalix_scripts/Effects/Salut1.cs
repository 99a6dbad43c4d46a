/*
 * Spawns one firework with a random offset, size and playback speed, then after a random 1 to 5 s
 * delay plays AnimName and its AudioSource.
 */
using UnityEngine;
using System.Collections;

public class Salut1 : MonoBehaviour {

    public string AnimName;

    void Start () 
    {
        Vector3 pos = transform.position;
        Vector3 sca = transform.localScale;

        float rand = Random.Range(0.6f, 1.2f);

        pos.x = pos.x + Random.Range(-2f, 2f);
        pos.y = pos.y + Random.Range(-2f, 2f);
 
        sca.x = sca.x + Random.Range(-1.2f, 1.2f);
        // Y copies the new x, so the scale is uniform; a starting x under 1.2 can end negative and
        // mirror the sprite.
        sca.y = sca.x;

      
        transform.position = pos;
        transform.localScale = sca;
       
        
        GetComponent<Animator>().SetFloat("kSpeed", rand);
        StartCoroutine(SalutFire());
	}

    //коррутина задержки перед созданием выстрела
    private IEnumerator SalutFire()
    {
        yield return new WaitForSeconds(Random.Range(1f,5f));
        GetComponent<Animator>().Play(AnimName);
        GetComponent<AudioSource>().Play();
    }
    
	public void EndEffect()
    {
        GameObject.DestroyObject(gameObject);
    }
}
