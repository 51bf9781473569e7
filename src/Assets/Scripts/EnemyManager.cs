/*
 * Runs the enemy waves: a warning fades in and out on wavedisplay, then Update starts a title
 * flicker and SpawnWave each time TimeManager.ActualTime reaches k. SpawnWave grows the shared
 * enemy budget. It then spawns active clones of the inactive broccoli template in one-second
 * batches and a final burst, each placed by EnemyPos away from the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using TMPro;


public class EnemyManager : MonoBehaviour
{
    public GameObject player;
    public GameObject broccoli;
    public TMP_Text wavedisplay;
    bool DidTutorialEnd;
    public int k = 30;

    /// <summary>
    /// Static, so Start does not reset it; SpawnWave raises it before anything else, and it also
    /// sizes the final burst.
    /// </summary>
    public static int waves = 0;
    public int enemies = 0;

    public void Start() {
        broccoli.SetActive(false);
        wavedisplay.SetText("");
        // Integer Random.Range excludes the upper bound, so the first budget is 2 or 3.
        enemies = Random.Range(2,4);
        StartCoroutine(DisplayWave());


    }

    public IEnumerator DisplayWave() {
        yield return new WaitForSeconds(2f);
        Color WaveColor = wavedisplay.faceColor;
        WaveColor.a = 0;
        wavedisplay.faceColor = WaveColor;
            wavedisplay.SetText("You have 30 seconds. Prepare!");
            // Each 0.01 step waits at least one frame even when the requested wait is shorter than
            // a frame, so this fade takes about 100 frames.
            while (WaveColor.a < 1f) {
                WaveColor.a += .01f;
                wavedisplay.faceColor = WaveColor; 
                yield return new WaitForSeconds(0.003f);
            } 
            for (int i=0; i<10; i++)
            {
                while (WaveColor.a > 0.25f) {
                    WaveColor.a -= .01f;
                    wavedisplay.faceColor = WaveColor; 
                    yield return new WaitForSeconds(0.008f);
                }    

                while (WaveColor.a < 1f) {
                    WaveColor.a += .01f;
                    wavedisplay.faceColor = WaveColor; 
                    yield return new WaitForSeconds(0.008f);
                }
                    
                
            }

            while (WaveColor.a > 0f) {
                WaveColor.a -= .01f;
                wavedisplay.faceColor = WaveColor; 
                yield return new WaitForSeconds(0.003f);
            }

            
            WaveColor.a = 0;
            wavedisplay.faceColor = WaveColor;

    }

        public IEnumerator FlickWaves() {
            Color WaveColor = wavedisplay.faceColor;
            while (WaveColor.a < 1f) {
                WaveColor.a += .01f;
                wavedisplay.faceColor = WaveColor; 
                yield return new WaitForSeconds(0.005f);
            } 
            for (int i=0; i<5; i++)
            {
                while (WaveColor.a > 0.25f) {
                    WaveColor.a -= .01f;
                    wavedisplay.faceColor = WaveColor; 
                    yield return new WaitForSeconds(0.008f);
                }    

                while (WaveColor.a < 1f) {
                    WaveColor.a += .01f;
                    wavedisplay.faceColor = WaveColor; 
                    yield return new WaitForSeconds(0.008f);
                }
                    
                
            }

            while (WaveColor.a > 0f) {
                WaveColor.a -= .01f;
                wavedisplay.faceColor = WaveColor; 
                yield return new WaitForSeconds(0.005f);
            }

            
            
        }
        public void Update()
        {
                if(DidTutorialEnd) {
            wavedisplay.SetText("Wave " + waves.ToString());
        }
            // k moves on by 30 in the same frame, so each 30-second boundary starts only one wave,
            // although ActualTime holds that value for about a second.
            if(TimeManager.ActualTime == k) {
                StartCoroutine(FlickWaves());
                DidTutorialEnd = true;
                k+=30;
                
                

            StartCoroutine(SpawnWave());
            }
        }

        IEnumerator SpawnWave() {
            waves++;
            GameObject ist = null;
            // Extra is 1 to 10: 6 to 10 add 1 enemy, 4 to 5 add 2, 2 to 3 add 4, and 1 adds none.
            int Extra = Random.Range(1, 11);
            if (Extra>=6) {enemies += 1;}
            else if (Extra>=4) {enemies += 2;}
            else if (Extra>=2) {enemies += 4;}

            enemies = Mathf.Min(100, enemies);

            int curr = enemies;
                
                int times = 15;
                // times is tested before it drops, giving at most 16 batches one second apart;
                // curr can end below 0 because the last batch is not trimmed to what remains.
                while(times >=0 && curr > 0) {
                    times--;
                    // About enemies/15 per batch, give or take one, and at least 1: with 45
                    // enemies a batch is 2 to 4, with 10 it is always 1.
                    int amt = Random.Range((enemies/15)-1,(enemies/15)+2);
                    if(amt <= 0) {amt = 1;}
                    for (int i = 1; i <= amt; i++) {
                        ist = Instantiate(broccoli, EnemyPos(),broccoli.transform.rotation);
                            ist.SetActive(true);
                    }
                    ist.SetActive(true);
                    curr -= amt;
                    yield return new WaitForSeconds(1f);
                }

                yield return new WaitForSeconds(2f);
                // Armies
                int final = Random.Range(2,3);
                // Spawns min(60, curr + waves + final) − 1 enemies, where final is always 2
                // because the integer upper bound is excluded; wave 1 with curr at 0 gives 2
                // enemies.
                for (int i = 1; i < Mathf.Min(60,curr+waves+final); i++)
                {
                    if(i%5 == 0) {
                        yield return new WaitForSeconds(.05f);
                    }
                        ist = Instantiate(broccoli, EnemyPos(),broccoli.transform.rotation);
                        ist.SetActive(true);
                }


        }


        /// <summary>
        /// Starting on the player guarantees at least one pass; offsets within ±20 by ±15 are
        /// redrawn until the point is at least 15 units from the player.
        /// </summary>
        private Vector3 EnemyPos() {

            Vector3 position = new Vector3(player.transform.position.x, player.transform.position.y,0);

            
            while(Vector3.Distance(player.transform.position,position) < 15) {
                float tempx = Random.Range(-20f,20f);
                float tempy = Random.Range(-15f,15f);
                position.x = tempx + player.transform.position.x;
                position.y = tempy + player.transform.position.y;
            }

            
            Debug.Log(position.x);

            

            return position;
        }
}
