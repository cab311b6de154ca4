/*
 * Drives the player in the bonus scene. Space makes the player jump while grounded, and carrots
 * add to the shared score. The gauge is set to 100 and drains by 20 per second; if the slider's
 * maximum allows 100, it reaches 0 after five seconds and scene 1 is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class playerBonus : MonoBehaviour
{

    Rigidbody2D rigid;
    public int JumpPower;
    public int MoveSpeed;
    public bool isGrounded;
    int jumpCount = 0;
    public Slider gage;
    AudioSource sound;
    public AudioClip jumpsound;

    void Start()
    {
        sound = gameObject.AddComponent<AudioSource>();
        sound.clip = jumpsound;
        sound.loop = false;
        rigid = GetComponent<Rigidbody2D>();
        gage.value = 100;
    }
    void Update()
    {
        Jump();
        //게이지 감소
        gage.value -= Time.deltaTime * 20;
        //게이지가 다 떨어지면 1번 씬으로
        if (gage.value <= 0)
        {
            SceneManager.LoadScene(1);
        }
    }
    /// <summary>
    /// Touching any object tagged Land re-enables jumping on every physics step while the contact
    /// lasts.
    /// </summary>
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
                sound.Play();
                Debug.Log("점프");
                rigid.AddForce(Vector2.up * JumpPower, ForceMode2D.Impulse);
                jumpCount++;
                // jumpCount is reset whenever isGrounded is set, so it is always 1 here, and each
                // grounded jump clears isGrounded until the next Land contact.
                if (jumpCount == 1)
                {
                    isGrounded = false;

                }

            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag.Equals("carrot"))
        {
            Destroy(other.gameObject);
            // Small carrots add 20 and big carrots add 100 to the shared score.
            PB.score += 20;
        }
        if (other.gameObject.tag.Equals("bigcarrot"))
        {
            Destroy(other.gameObject);
            PB.score += 100;
        }
        
    }
}
