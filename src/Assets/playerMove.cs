/*
 * Runs the main-scene player: jumping, pickups, a draining health bar and a filling bonus gauge.
 * Start resets shared PB state on a fresh run, and when returning from the bonus scene it restores
 * the map position and health saved before leaving. Each frame, health drops by 7 per second and
 * the gauge rises by 1 per second. Empty health loads scene 2, and a full gauge saves state to PB
 * and loads scene 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class playerMove : MonoBehaviour
{
    Rigidbody2D rigid;
    public int JumpPower;
    public int MoveSpeed;
    public bool isGrounded;
    int jumpCount = 0;
    public Slider HPbar;
    public Slider gage;
    AudioSource audio;
    public AudioClip jumpSound;

    void Start()
    {
        
        audio = gameObject.AddComponent<AudioSource>();
        audio.clip = jumpSound;
        audio.loop = false;
        gage.value = 0;
        // PB.life is false at launch and after a death, so only a new run resets score, map speed
        // and its limit, while a return from the bonus scene keeps them.
        if(PB.life == false)
        {
            PB.life = true;
            PB.score = 0;
            jumpCount = 0;
            PB.mapSpeed = 5f;
            PB.limit = 0;
        }
        // When no health has been saved, as at launch, the bar starts full.
        if(PB.HP <= 0)
        {
            HPbar.value = 100;
        }
        if (PB.bonustimeON == true)
        {
            GameObject.Find("map").GetComponent<Transform>().position = PB.lastpos;
            HPbar.value = PB.HP;
            PB.bonustimeON = false;
        }
        rigid = GetComponent<Rigidbody2D>();
    }
    void Update()
    {

        //게이지바 감소
        if(HPbar.value == 0f)
        {
            // Clearing life makes the next Start in this scene reset the run.
            PB.life = false;
            SceneManager.LoadScene(2);
        }
        HPbar.value -= Time.deltaTime*7;
        
        //게이지바 증가
        gage.value += Time.deltaTime;
        //점프
        Jump();
        //게이지를 다 채웠을때
        if (gage.value == 100)
        {
           // Saving the map position, the flag and the health lets Start restore them when this
           // scene reloads after the bonus.
           PB.lastpos = GameObject.Find("map").GetComponent<Transform>().position;
           PB.bonustimeON = true;
           PB.HP = HPbar.value;
           SceneManager.LoadScene(3);
        }
    }
    private void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.transform.tag == "Land")
        {
            isGrounded = true;
            jumpCount = 0;
        }
    }
    void Jump()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (isGrounded)
            {
                audio.Play();
                rigid.AddForce(Vector2.up * JumpPower, ForceMode2D.Impulse);
                jumpCount++;
                if (jumpCount == 1)
                {
                    isGrounded = false;

                }

            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Hamburgers and alcohol cost score and gauge progress, while small carrots add to both.
        if (other.gameObject.tag.Equals("hamburger"))
        {
            Destroy(other.gameObject);
            PB.score -= 10;
            gage.value -= 1; //감량
        }
        if (other.gameObject.tag.Equals("carrot"))
        {
            Destroy(other.gameObject);
            PB.score += 20;
            gage.value += 1;
        }
        if (other.gameObject.tag.Equals("bigcarrot"))
        {
            Destroy(other.gameObject);
            PB.score += 100;
        }
        if (other.gameObject.tag.Equals("alchol"))
        {
            Destroy(other.gameObject);
            PB.score -= 50;
            gage.value -= 5;
        }
        if (other.gameObject.tag.Equals("water"))
        {
            Destroy(other.gameObject);
            // Water restores 45 and mini water restores 10, capped at 100; for example, at 70
            // water would reach 115 and is cut to 100.
            HPbar.value += 45;
            if (HPbar.value >= 100f)
            {
                HPbar.value = 100f;
            }
        }
        if(other.gameObject.tag.Equals("miniwater"))
        {
            Destroy(other.gameObject);
            HPbar.value += 10;
            if (HPbar.value >= 100f)
            {
                HPbar.value = 100f;
            }
        }
    }
}
