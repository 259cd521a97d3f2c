/*
 * Controls the player plane. Swipes and arrow keys step it between lanes bounded by
 * ±moveHorizontal and ±moveVertical, and FixedUpdate eases the position toward that lane while
 * rigidbody velocity carries it forward at a speed that rises with Eventos.level. It tilts toward
 * its own motion, pitches the engine sound with speed, and on touching an obstacle or enemy sets
 * Eventos.crashed and spawns a fire effect, unless indestrutivel is set. Static SpeedPublic and
 * easyInOutPublic publish speed and easing, and raising _tentouNovamente grants three seconds of
 * invulnerability.
 */
using UnityEngine;
using UnityEngine.UI;

public class TecoTeco : MonoBehaviour {

    [Header("Configurações da hélice")]
    public Transform Helice;
    public int speedHelice;

    [Header("Configurações do avião")]
    public GameObject aviao;
    public int speed;
    int startSpeed;
    Rigidbody rb;

    [Header("torna o avião indestrutível")]
    public bool indestrutivel;
    
    [Header("Aumenta a velocidade cada vez que sobe de nível")]
    public int changeVelocity;
    public int limitVelocity;


    [Header("Configurações do movimento")]
    public int moveHorizontal;
    public int moveVertical;
    private int currentHorizontal;
    private int currentVertical;
    Vector3 targetHorizontalPosition;
    Vector3 targetVerticalPosition;
    float moveSpeed;
    Vector3 targetPosition;
    Vector3 lastPos;
    Vector3 velocidade;
    float easyInOut;
    /// <summary>
    /// Copied from speed each fixed step for other classes to read.
    /// </summary>
    public static float SpeedPublic;
    float angulo;
    public static float easyInOutPublic;
    Vector2 startPos, endPos, swipe;
    bool deslizando;
    /// <summary>
    /// When raised, FixedUpdate sets indestrutivel for tempoInvencivel seconds and then clears the
    /// flag.
    /// </summary>
    public static bool _tentouNovamente;
    float tempoInvencivel = 3f;

    [Header("Configurações da destruição")]
    public bool crash;
    bool firing;
    public GameObject fireEffect;

    [Header("Configurações de audio")]
    public AudioSource somMotor;
    public AudioSource somCrash;



    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // The first AudioSource on this object replaces any inspector value for the engine sound.
        somMotor = GetComponent<AudioSource>();
        startSpeed = speed;
    }

    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (deslizando) // todo frame irá captar o movimento 
            {
                // The swipe is measured in screen fractions, so the same gesture works at any
                // resolution.
                swipe = Input.GetTouch(0).position - startPos;
                swipe = new Vector2(swipe.x / Screen.width, swipe.y / Screen.height);
                angulo = Mathf.Atan2(swipe.y, swipe.x) * Mathf.Rad2Deg;
                if (swipe.magnitude > 0.001f) // i usei 0.001f que é o mesmo que 0, mas só para não ser a mesma coisa. O i pode fazer o movimento desejado
                {
                    if (Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y))// se eu depoiso direita e esquerda, e não sobe nem desce
                    {
                        if (swipe.x < 0)
                        {
                            ChangeHorizontal(-moveHorizontal);
                        }
                        else
                        {
                            ChangeHorizontal(moveHorizontal);
                        }
                    }
                    else // sobe e desce
                    {
                        if (swipe.y < 0)
                        {
                            ChangeVertical(-moveVertical);
                        }
                        else
                        {
                            ChangeVertical(moveVertical);
                        }
                    }

                    // Only one lane step is taken per touch, because sliding stops after the first
                    // qualifying movement.
                    deslizando = false;
                }
            }
            // get input
            if (Input.GetTouch(0).phase == TouchPhase.Began) // quanto o click é detectado 
            {
                deslizando = true;
                startPos = Input.GetTouch(0).position;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                deslizando = false;
            }
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ChangeHorizontal(-moveHorizontal);
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            ChangeHorizontal(moveHorizontal);
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            ChangeVertical(moveVertical);
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            ChangeVertical(-moveVertical);
        }
        // Debug toggle for indestrutivel.
        if (Input.GetKeyDown(KeyCode.I))
        {
            if(!indestrutivel)
            {
                indestrutivel = true;
            }
            else
            {
                indestrutivel = false;
            }
        }

        // firing ensures the crash sound, the effect and hiding the model happen once. fireEffect
        // must carry a Rigidbody, since its velocity is zeroed.
        if (crash && !firing)
        {
            somCrash.Play();
            Eventos.crashed = crash;
            GameObject efeito = Instantiate(fireEffect, transform.position, transform.rotation);
            efeito.GetComponent<Rigidbody>().velocity = Vector3.zero;
            aviao.SetActive(false);
            efeito.transform.SetParent(transform);
            firing = true;
        }
    }

    void FixedUpdate()
    {
        if (!crash)
        {

            if (_tentouNovamente)
            {
                // Counts down from 3 s with indestrutivel held on, then restores the timer for the
                // next retry.
                if (tempoInvencivel > 0)
                {
                    tempoInvencivel -= Time.deltaTime;

                    indestrutivel = true;
                }
                else
                {
                    indestrutivel = false;
                    tempoInvencivel = 3f;

                    _tentouNovamente = false;
                }
            }

            // Outside a run the body is kinematic and the engine is silent; pausing only pauses
            // the engine sound.
            if (!Eventos.inGame)
            {
                rb.isKinematic = true;
                somMotor.Stop();
            }
            else
            {
                if (!Eventos.pausedGame)
                {
                    if (!somMotor.isPlaying)
                    {
                        somMotor.Play();
                    }

                    rb.isKinematic = false;
                }
                else
                {
                    somMotor.Pause();
                }
            }

            // Example: startSpeed 20, changeVelocity 5 and limit 35 give 25 at level 1 and 35 at
            // level 3. At level 4 from 30 the result is 40 for one step, then 35 is clamped.
            if (speed < limitVelocity)
            {
                speed = startSpeed + (Eventos.level * changeVelocity);
            }
            else
            {
                speed = limitVelocity;
            }

            easyInOutPublic = easyInOut;
            SpeedPublic = speed;
            Helice.Rotate(Vector3.up * speedHelice, Space.Self);

            // speed and 20 are ints, so the division truncates: speed 25 gives 1.
            moveSpeed = speed / 20;

            // The target keeps the current z, so the lerp moves only x and y; forward motion comes
            // from the rigidbody.
            targetPosition = new Vector3(targetHorizontalPosition.x, targetVerticalPosition.y, transform.position.z);
            // Lerp clamps its factor to 1. With moveSpeed 2, the factor is 0.2 times easyInOut,
            // which grows by deltaTime from 0 after each lane change, so the pull toward the lane
            // ramps up over time.
            transform.position = Vector3.Lerp(transform.position, targetPosition, (moveSpeed / 10) * easyInOut);
            // lastPos is set at the end of the previous in-game step, so this includes forward
            // travel as well as lane easing.
            velocidade = (transform.position - lastPos) / Time.deltaTime;

            Quaternion q = Quaternion.LookRotation(velocidade);
            // Uses a damped version of the travel heading, with a roll term taken from its yaw
            // component.
            transform.rotation = new Quaternion(q.x / 2, q.y / 2, -q.y / 2, q.w);

            // Example: 50 units/s with a 0.02 s step gives a pitch of 2.
            somMotor.pitch = 1 + velocidade.magnitude * Time.deltaTime;

            easyInOut = easyInOut + Time.deltaTime;

        }
        else
        {
            somMotor.Stop();
            rb.isKinematic = true;
        }


        // Outside a run no forward velocity is applied, so the plane stays where it is.
        if (!Eventos.inGame)
        {
            
            return;

        }

        rb.velocity = Vector3.forward * speed;
        lastPos = transform.position;
       
    }

    void ChangeHorizontal(int HorizontalPosition)
    {
        int nextHorizontal = currentHorizontal + HorizontalPosition;
        // With moveHorizontal 3 the lanes are -3, 0 and 3; a second step right from 3 would give 6
        // and is ignored.
        if (nextHorizontal < -moveHorizontal || nextHorizontal > moveHorizontal)
        {
            return;
        }

        currentHorizontal = nextHorizontal;
        targetHorizontalPosition = new Vector3(currentHorizontal, 0, 0);
        // Resetting the easing makes every lane change start with a gentle pull.
        easyInOut = 0f;
    }

    void ChangeVertical(int VerticalPosition)
    {
        int nextVertical = currentVertical + VerticalPosition;
        if (nextVertical < -moveVertical || nextVertical > moveVertical)
        {
            return;
        }

        currentVertical = nextVertical;
        targetVerticalPosition = new Vector3(0, currentVertical, 0);
        easyInOut = 0f;
    }


    void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Obstaculo" || collider.tag == "Enemy")
        {
            if (!indestrutivel)
            {
                crash = true;
                // The crash position is taken from the aviao model, not from this root.
                Eventos.CrashPosition = aviao.transform.position;
            }
        }
    }
}
