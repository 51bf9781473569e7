/*
 * Runs the player's automatic weapons: three orbiting base attacks, daggers, power shots and lava
 * rain. Weapon tuning lives in static fields that the hit scripts read and MainButtons.StartGame
 * resets. Start launches one coroutine loop per projectile weapon and frees the second and third
 * orbs 0.5 s apart, and Update moves the orbs every frame. Each projectile loop clones a template,
 * destroys each clone after a set time and moves it with a coroutine that restarts itself until
 * the clone is gone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AttackController : MonoBehaviour
{
    public static int DaggerLevel = 0;
    public static float DaggerDamage = 3f;
    public static float DaggerAmount = 3f;
    public static float DaggerCooldown = 2.5f;
    public static float DaggerSpeed = 16f;
    /// <summary>
    /// Holds the number of daggers per volley in the current pattern; this class only writes it.
    /// </summary>
    public static float DaggerDirection = 0;

    public static float OrbitDamage = 10f;
    public static float OrbitSpeed = 4.5f;
    public static float OrbitDistance = 1.8f;

    public static int ShotLevel = 0;
    public static float ShotDamage = 28f;
    public static float ShotAmount = 1f;
    public static float ShotCooldown = 8f;
    public static float ShotSpeed = 22f;

    public static int RainLevel = 0;
    public static float RainDamage = 0.5f;
    public static float RainSpeed = 15f;
    public static float RainPower = 4f;

    public GameObject player;
    public GameObject dagger;
    public GameObject shot;
    /// <summary>
    /// These flags gate the second and third orbs. Their angles start 0.5 s and 1 s later, so at
    /// OrbitSpeed 4.5 they trail the first orb by about 2.25 and 4.5 radians.
    /// </summary>
    bool StartOrb1 = false;
    bool StartOrb2 = false;

    public GameObject BaseAttack1;
    public GameObject BaseAttack2;
    public GameObject BaseAttack3;
    float angle1 = 0f;
    float angle2 = 0f;
    float angle3 = 0f;
    /// <summary>
    /// Counts live lava drops: it rises with each spawn and drops in ForgetDrop after the same
    /// random time at which the drop is destroyed.
    /// </summary>
    public int drops;
    public GameObject LavaRain;

    public void Update()
    {
        BaseAttack();
    }
    IEnumerator Start()
    {

        shot.SetActive(false);

        LavaRain.SetActive(false);
        BaseAttack2.SetActive(false);
        BaseAttack3.SetActive(false);

        StartCoroutine(DaggerAttack());
        StartCoroutine(ShotAttack());
        StartCoroutine(RainAttack());
        yield return new WaitForSeconds(0.5f);
        StartOrb1 = true;
        yield return new WaitForSeconds(0.5f);
        StartOrb2 = true;


    }
    /// <summary>
    /// While DaggerLevel is 0, this restarts itself and checks again every 0.5 s. Once the level is
    /// non-zero it loops for good, firing DaggerAmount volleys 0.08 s apart and then waiting
    /// DaggerCooldown. Values 0 to 4 in upg[3, 5] give 1, 2, 3, 4 or 8 daggers per volley, and
    /// other values fire nothing. For example, 3 volleys of 2 send 6 daggers over 0.24 s, then the
    /// loop rests 2.5 s.
    /// </summary>
    public IEnumerator DaggerAttack()
    {
        yield return new WaitForSeconds(0.5f);

        if (DaggerLevel != 0)
        {
            while (true)
            {
                for (int i = 1; i <= DaggerAmount; i++)
                {
                    if (Upgrading.upg[3, 5] == 0)
                    {
                        DaggerDirection = 1;
                        DaggerGo(dagger, 1f, 0f);
                    }
                    else if (Upgrading.upg[3, 5] == 1)
                    {
                        DaggerDirection = 2;
                        DaggerGo(dagger, 1f, 0f);
                        DaggerGo(dagger, -1f, 0f);
                    }
                    else if (Upgrading.upg[3, 5] == 2)
                    {
                        DaggerDirection = 3;

                        DaggerGo(dagger, 0.75f, -1f);
                        DaggerGo(dagger, -0.75f, -1f);
                        DaggerGo(dagger, 0f, 1f);
                    }
                    else if (Upgrading.upg[3, 5] == 3)
                    {
                        DaggerDirection = 4;
                        DaggerGo(dagger, 1f, 0f);
                        DaggerGo(dagger, -1f, 0f);
                        DaggerGo(dagger, 0f, 1f);
                        DaggerGo(dagger, 0f, -1f);
                    }
                    else if (Upgrading.upg[3, 5] == 4)
                    {
                        DaggerDirection = 8;
                        DaggerGo(dagger, 1f, 0f);
                        DaggerGo(dagger, -1f, 0f);
                        DaggerGo(dagger, 0f, 1f);
                        DaggerGo(dagger, 0f, -1f);
                        DaggerGo(dagger, 1f, 1f);
                        DaggerGo(dagger, -1f, -1f);
                        DaggerGo(dagger, -1f, 1f);
                        DaggerGo(dagger, 1f, -1f);

                    }

                    yield return new WaitForSeconds(0.08f);

                }
                yield return new WaitForSeconds(DaggerCooldown);

            }
        }
        // Reached only when DaggerLevel is 0, since the loop above never exits.
        StartCoroutine(DaggerAttack());

    }

    public void DaggerGo(GameObject obj, float x, float y)
    {
        GameObject NewDagger = Instantiate(obj);
        NewDagger = RotateDagger(NewDagger, x, y);
        StartCoroutine(DestroyObj(NewDagger, 1f));
        StartDagger(NewDagger, x, y);
    }

    /// <summary>
    /// Maps each exact direction pair to a fixed z angle; a pair missing from the table keeps the
    /// clone's existing rotation.
    /// </summary>
    public GameObject RotateDagger(GameObject obj, float x, float y)
    {
        Vector3 eulerAngles = obj.transform.rotation.eulerAngles;

        if (x == 1 && y == 0)
        {
            eulerAngles.z = -45;
        }
        else if (x == -1 && y == 0)
        {
            eulerAngles.z = 135f;
        }
        else if (x == 0 && y == 1)
        {
            eulerAngles.z = 45;
        }
        else if (x == 0 && y == -1)
        {
            eulerAngles.z = -135;
        }
        else if (x == 1 && y == -1)
        {
            eulerAngles.z = 270;
        }
        else if (x == -1 && y == -1)
        {
            eulerAngles.z = 180;
        }
        else if (x == 1 && y == 1)
        {
            eulerAngles.z = 0;
        }
        else if (x == -1 && y == 1)
        {
            eulerAngles.z = 90;
        }
        else if (x == 0.75f && y == -1)
        {
            eulerAngles.z = 240;
        }
        else if (x == -0.75f && y == -1)
        {
            eulerAngles.z = 180;
        }
        obj.transform.rotation = Quaternion.Euler(eulerAngles);
        return obj;
    }

    public void StartDagger(GameObject obj, float x, float y)
    {
        // Spawns the dagger 1.3 units out along the direction, so (1, 0) starts 1.3 units right of
        // the player and (1, 1) about 1.84 units off on the diagonal; the z of -0.6 matches the
        // orbs.
        Vector3 newPosition = player.transform.position;
        newPosition.x += x * 1.3f;
        newPosition.y += y * 1.3f;
        newPosition.z = -0.6f;
        obj.transform.position = newPosition;
        obj.SetActive(true);
        StartCoroutine(DaggerMove(obj, x, y));
    }
    /// <summary>
    /// Steps DaggerSpeed units per second along (x, y), then restarts itself after a 0.001 s wait,
    /// about once per frame, until the dagger is destroyed. (x, y) is not normalized, so a (1, 1)
    /// dagger moves about 22.6 units per second against 16 for (1, 0).
    /// </summary>
    public IEnumerator DaggerMove(GameObject obj, float x, float y)
    {
        Vector3 currentPosition = obj.transform.position;
        currentPosition.x += DaggerSpeed * Time.deltaTime * x;
        currentPosition.y += DaggerSpeed * Time.deltaTime * y;
        obj.transform.position = currentPosition;
        yield return new WaitForSeconds(0.001f);
        if (obj != null)
        {
            StartCoroutine(DaggerMove(obj, x, y));
        }
    }

    public void BaseAttack()
    {
        BaseAttackCircle1();
        if (StartOrb1)
        {
            BaseAttackCircle2();
        }
        if (StartOrb2)
        {
            BaseAttackCircle3();
        }

    }

    void BaseAttackCircle1()
    {

        // The angle grows at OrbitSpeed radians per second from 0, directly right of the player,
        // so at 4.5 an orb circles once every 2π/4.5 ≈ 1.4 s.
        angle1 += OrbitSpeed * Time.deltaTime;
        float x = Mathf.Cos(angle1) * OrbitDistance;
        float y = Mathf.Sin(angle1) * OrbitDistance;
        BaseAttack1.transform.position = new Vector3(player.transform.position.x + x, player.transform.position.y + y, -0.6f);

    }
    void BaseAttackCircle2()
    {
        // Only upg[2, 4] == 1 shows the second orb and only 2 shows the third. Nothing in this
        // class hides them again after Start, so an orb stays active once shown.
        if (Upgrading.upg[2, 4] == 1)
        {
            BaseAttack2.SetActive(true);
        }

        angle2 += OrbitSpeed * Time.deltaTime;
        float x = Mathf.Cos(angle2) * OrbitDistance;
        float y = Mathf.Sin(angle2) * OrbitDistance;
        BaseAttack2.transform.position = new Vector3(player.transform.position.x + x, player.transform.position.y + y, -0.6f);
    }

    void BaseAttackCircle3()
    {
        if (Upgrading.upg[2, 4] == 2)
        {
            BaseAttack3.SetActive(true);
        }

        angle3 += OrbitSpeed * Time.deltaTime;
        float x = Mathf.Cos(angle3) * OrbitDistance;
        float y = Mathf.Sin(angle3) * OrbitDistance;
        BaseAttack3.transform.position = new Vector3(player.transform.position.x + x, player.transform.position.y + y, -0.6f);

    }

    /// <summary>
    /// Polls like DaggerAttack while ShotLevel is 0. After that, each cycle fires ShotAmount shots
    /// from the player's position at random headings, each living 1 s, then waits ShotCooldown.
    /// </summary>
    public IEnumerator ShotAttack()
    {
        yield return new WaitForSeconds(0.5f);
        if (ShotLevel != 0)
        {
            while (true)
            {
                for (int i = 1; i <= ShotAmount; i++)
                {


                    GameObject NewShot = Instantiate(shot);
                    NewShot.transform.position = player.transform.position;
                    float randomnum = Random.Range(0f, 360f);
                    Quaternion newRotation = Quaternion.Euler(0f, 0f, randomnum);
                    NewShot.transform.rotation = newRotation;
                    NewShot.SetActive(true);
                    StartCoroutine(DestroyObj(NewShot, 1f));

                    StartCoroutine(MoveShot(NewShot));
                }
                yield return new WaitForSeconds(ShotCooldown);

            }
        }
        StartCoroutine(ShotAttack());
    }
    public IEnumerator MoveShot(GameObject obj)
    {
        // Shots move along their local up axis, which the random z rotation sets; at ShotSpeed 22
        // a shot covers about 22 units in its 1 s life.
        obj.transform.position += obj.transform.up * ShotSpeed * Time.deltaTime;
        yield return new WaitForSeconds(0.001f);
        if (obj != null && obj.activeSelf)
        {
            StartCoroutine(MoveShot(obj));
        }
    }

    public IEnumerator DestroyObj(GameObject obj, float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(obj);
    }

    /// <summary>
    /// Once RainLevel is non-zero, this spawns RainPower drops every 0.1 s, so a RainPower of 4
    /// gives 40 drops per second, 10 to 12 units above the player.
    /// </summary>
    public IEnumerator RainAttack()
    {
        yield return new WaitForSeconds(0.5f);

        if (RainLevel != 0)
        {
            while (true)
            {
                yield return new WaitForSeconds(0.1f);
                for (int i = 0; i < RainPower; i++)
                {
                    GameObject NewDrop = Instantiate(LavaRain);
                    drops++;
                    float randomnum = Random.Range(-17f, 30f);
                    float randomnum1 = Random.Range(10f, 12f);
                    Vector3 newPosition = NewDrop.transform.position;
                    newPosition.x = player.transform.position.x + randomnum;
                    newPosition.y = player.transform.position.y + randomnum1;
                    NewDrop.transform.position = newPosition;


                    // At about 160° of z rotation the up axis is near (-0.34, -0.94), so at
                    // RainSpeed 15 a drop falls about 14 units and drifts 5 units left per second.
                    float randomnum2 = Random.Range(157.5f, 162.5f);
                    Quaternion newRotation = Quaternion.Euler(0f, 0f, randomnum2);
                    NewDrop.transform.rotation = newRotation;
                    NewDrop.SetActive(true);
                    // The mixed int and float arguments select the float Random.Range, so the
                    // lifetime can be anything from 1 to 2.5 s; ForgetDrop gets the same value.
                    float randomTime = Random.Range(1, 2.5f);
                    StartCoroutine(DestroyObj(NewDrop, randomTime));

                    StartCoroutine(ForgetDrop(randomTime));
                    StartCoroutine(MoveRain(NewDrop));
                }
            }
        }
        StartCoroutine(RainAttack());
    }

    public IEnumerator MoveRain(GameObject obj)
    {
        obj.transform.position += obj.transform.up * RainSpeed * Time.deltaTime;
        yield return new WaitForSeconds(0.001f);
        if (obj != null && obj.activeSelf)
        {
            StartCoroutine(MoveRain(obj));
        }
    }

    public IEnumerator ForgetDrop(float time)
    {
        yield return new WaitForSeconds(time);
        drops -= 1;
    }
}
