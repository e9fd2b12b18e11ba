/*
 * Drives a wild NPC. Each frame it wanders through random idle, walk and run states, and when
 * tagged Animal it chases and bites the player in range if aggressive, or flees if cowardly. Its
 * botType, taken from the object name in Awake, decides which clip ChangeState plays, which attack
 * sound is used, and which kill counter and XP reward its death gives. It shares health with
 * HealthIndicator and changes the player's health, FadeRed flash and counters on PlayerController,
 * GameManager and MissionManager. Trigger contacts with borders, water and deadly zones turn it
 * round or kill it outright.
 */
using UnityEngine;
using System;


public class BotController : MonoBehaviour
{
	/// <summary>
	/// State codes for state. AATTACK equals FOX (7), but state and botType are separate fields and
	/// are only compared with their own constants.
	/// </summary>
	int AIDLE = 0;
	int ARUN = 1;
	int AWALK = 2;
	int AATTACK = 7;
	/// <summary>
	/// Bot type codes for botType, chosen from the object name in Awake.
	/// </summary>
	int ALCATRAZ = 3;
	int STAG = 4;
	int MAGPIE = 5;
	int RAVEN = 6;
	int FOX = 7;
	int BOAR = 8;
	int WOLF = 9;
	int BEAR = 10;
	int HORSE = 11;
	int SNAKE = 12;
	int RAT = 13;
	int RABBIT = 14;
	int CHICKEN = 15;
	int GOAT = 16;
	int MAN = 17;
	int DRAGON = 18;
	
	public int damage;
	public int botType;
	public float distToFollow;
	public float distToAttack;
	public float speedAnimal;
	public float healthCurrent;
	public float healthMax;
	public bool agressive;
	public bool coward;
	public int state;
	public GameObject head;
	/// <summary>
	/// When true the model faces backwards. Every move subtracts forward instead of adding it, and
	/// facing is turned a further 180 degrees, so the motion over the ground stays the same.
	/// </summary>
	public bool moveback;
	private float runSpeed;
	private float turnSpeed;
	private bool isDead;
	public bool canBeInWater;
	private bool isInWater;
	private Animation anim;
	private bool rt;
	
	GameManager gm;
	Vector3 tv;
	Quaternion tq;
	bool fly;
	float sqrDistToPlayer;
	float sqrFlatDistToPlayer;
	/// <summary>
	/// When true the bot is kept however far it is from the player; otherwise Update destroys it
	/// beyond the distance limits.
	/// </summary>
	public bool iNeed;
	public NPCType type;
	/// <summary>
	/// Squared flat distance, 120 units, beyond which an Animal-tagged bot destroys itself.
	/// </summary>
	const int DISTTODESTROYSQR=14400;
	/// <summary>
	/// Seconds a dead bot stays in the scene before it is destroyed; small prey and deadly triggers
	/// set their own value.
	/// </summary>
	const float DEADTIMER = 8f;
	private Transform trPlayer;
	private Transform trThis;
	private PlayerController plc;
	private int roll;
	/// <summary>
	/// Cooldown until the next bite attempt. It starts at zero, so the first attempt comes as soon
	/// as the player is in range.
	/// </summary>
	private float timeAttack;
	private float deadTimer;

	void Awake ()
	{
		// The GameManager and PlayerController components are both read from the object named
		// GameManager.
		gm= GameObject.Find ("GameManager").GetComponent<GameManager> ();
		trPlayer = gm.PL.transform;
		trThis = transform;
		plc=GameObject.Find ("GameManager").GetComponent<PlayerController> ();


		isInWater=false;
		deadTimer = DEADTIMER;
		healthCurrent = healthMax;
		// Inspector distances are squared here because Update compares them with squared
		// magnitudes, so a distToFollow of 10 becomes 100. Awake runs once per instance, so
		// disabling and enabling the object does not square them again.
		distToFollow = distToFollow * distToFollow;
		distToAttack = distToAttack * distToAttack;
		
		// The type comes from a substring of the object name, so spawned copies named like
		// BotRat(Clone) still match. A name that matches nothing keeps the botType set in the
		// Inspector.
		if (name.Contains ("BotRat")) {
			botType = RAT;
		} else if (name.Contains ("BotRabbit")) {
			botType = RABBIT;
		} else if (name.Contains ("BotAlcatraz")) {
			botType = ALCATRAZ;
		} else if (name.Contains ("BotStag")) {
			botType = STAG;
		} else if (name.Contains ("BotRaven")) {
			botType = RAVEN;
		} else if (name.Contains ("BotMagpie")) {
			botType = MAGPIE;
		} else if (name.Contains ("BotFox")) {
			botType = FOX;
		} else if (name.Contains ("BotBoar")) {
			botType = BOAR;
		} else if (name.Contains ("BotBear")) {
			botType = BEAR;
		} else if (name.Contains ("BotWolf")) {
			botType = WOLF;
		} else if (name.Contains ("BotHorse")) {
			botType = HORSE;
		} else if (name.Contains ("BotSnake")) {
			botType = SNAKE;
		} else if (name.Contains ("BotChicken")) {
			botType = CHICKEN;
		} else if (name.Contains ("BotGoat")) {
			botType = GOAT;
		} else if (name.Contains ("BotMan")) {
			botType = MAN;
		} else if (name.Contains ("BotDragon")) {
			botType = DRAGON;
		}

		

		// Starting clip per type. ALCATRAZ, MAGPIE and RAVEN get no Play call here.
		anim = GetComponent<Animation> ();
		
		if (botType == STAG) {
			anim.Play ("walk");
		} else if (botType == RABBIT) {
			anim.Play ("run");
		} else if (botType == FOX) {
			anim.Play ("run");
		} else if (botType == BOAR) {
			anim.Play ("walk");
		} else if (botType == WOLF) {
			anim.Play ("walk");
		} else if (botType == BEAR) {
			anim.Play ("walk");
		} else if (botType == HORSE) {
			anim.wrapMode=WrapMode.Loop;
			anim.Play ("Trot");
		}else if (botType == SNAKE) {
			anim.Play ("move");
		}else if (botType == RAT) {
			anim.Play ("move");
		}else if (botType == CHICKEN) {
			anim.Play ("walk");
		}else if (botType == GOAT) {
			anim.Play ("walk");
		}else if (botType == MAN) {
			anim.Play ("walk2");
		}else if (botType == DRAGON) {
			anim.Play ("walk");
		}
	}

	// запускается каждый раз при отображении скрипта на экране
	private void OnEnable ()
	{
		// Every re-enable restarts the bot in the walk state with its starting clip, whatever
		// state it had when it was disabled.
		state = AWALK;
		
		if (botType == STAG) {
			anim.Play ("walk");
		} else if (botType == RABBIT) {
			anim.Play ("run");
		} else if (botType == FOX) {
			anim.Play ("run");
		} else if (botType == BOAR) {
			anim.Play ("walk");
		} else if (botType == WOLF) {
			anim.Play ("walk");
		} else if (botType == BEAR) {
			anim.Play ("walk");
		} else if (botType == HORSE) {
			anim.wrapMode=WrapMode.Loop;
			anim.Play ("Trot");
		}else if (botType == SNAKE) {
			anim.Play ("move");
		}else if (botType == RAT) {
			anim.Play ("move");
		}else if (botType == CHICKEN) {
			anim.Play ("walk");
		}else if (botType == GOAT) {
			anim.Play ("walk");
		}else if (botType == MAN) {
			anim.Play ("walk2");
		}else if (botType == DRAGON) {
			anim.Play ("walk");
		}
	}

	// переключение состояний
	private void ChangeState (int a)
	{
		// state is set first and the clip follows it. A type with no entry for the new state
		// changes state but keeps its current clip.
		state = a;
		if (state == AIDLE) {
			if (botType == STAG) {
				anim.Play ("idle1");
			} else if (botType == RABBIT) {
				anim.Play ("idle1");
			} else if (botType == FOX) {
				anim.Play ("idle1");
			} else if (botType == BOAR) {
				anim.Play ("idle");
			} else if (botType == WOLF) {
				anim.Play ("idleLookAround");
			} else if (botType == BEAR) {
				anim.Play ("idle4Legs");
			} else if (botType == HORSE) {
				anim.wrapMode=WrapMode.Loop;
				anim.Play ("Idle03");
			}else if (botType == SNAKE) {
				anim.Play ("idle");
			}else if (botType == RAT) {
				anim.Play ("idle");
			}else if (botType == CHICKEN) {
				anim.Play ("idleEat");
			}else if (botType == GOAT) {
				anim.Play ("idleBreathe");
			}else if (botType == MAN) {
				anim.Play ("idle");
			}else if (botType == DRAGON) {
				anim.Play ("idle");
			}
		} else if (state == ARUN) {
			if (botType == STAG) {
				anim.Play ("run");
			} else if (botType == RABBIT) {
				anim.Play ("run");
			} else if (botType == FOX) {
				anim.Play ("run");
			} else if (botType == BOAR) {
				anim.Play ("run");
			} else if (botType == WOLF) {
				anim.Play ("run");
			} else if (botType == BEAR) {
				anim.Play ("run");
			} else if (botType == HORSE) {
				anim.wrapMode=WrapMode.Loop;
				anim.Play ("Gallop");
			}else if (botType == SNAKE) {
				anim.Play ("move");
			}else if (botType == RAT) {
				anim.Play ("move");
			}else if (botType == CHICKEN) {
				anim.Play ("run");
			}else if (botType == GOAT) {
				anim.Play ("run");
			}else if (botType == MAN) {
				anim.Play ("run");
			}else if (botType == DRAGON) {
				anim.Play ("walk");
			}
		} else if (state == AWALK) {
			if (botType == STAG) {
				anim.Play ("walk");
			} else if (botType == RABBIT) {
				anim.Play ("hop");
			} else if (botType == FOX) {
				anim.Play ("walk");
			} else if (botType == BOAR) {
				anim.Play ("walk");
			} else if (botType == WOLF) {
				anim.Play ("walk");
			} else if (botType == BEAR) {
				anim.Play ("walk");
			} else if (botType == HORSE) {
				anim.wrapMode=WrapMode.Loop;
				anim.Play ("Trot");
			}else if (botType == SNAKE) {
				anim.Play ("move");
			}else if (botType == RAT) {
				anim.Play ("move");
			}else if (botType == CHICKEN) {
				anim.Play ("walk");
			}else if (botType == GOAT) {
				anim.Play ("walk");
			}else if (botType == MAN) {
				anim.Play ("walk2");
			}else if (botType == DRAGON) {
				anim.Play ("walk");
			}
		}else if (state == AATTACK) {
			if (botType == STAG) {
				anim.Play ("hornAttack2");
			} else if (botType == RABBIT) {
				anim.Play ("hop");
			} else if (botType == FOX) {
				anim.Play ("bite");
			} else if (botType == BOAR) {
				anim.Play ("attack1");
			} else if (botType == WOLF) {
				anim.Play ("standBite");
			} else if (botType == BEAR) {
				anim.Play ("4LegsBiteAttack");
			} else if (botType == HORSE) {
				anim.wrapMode=WrapMode.Loop;
				anim.Play ("Attack01");
			}else if (botType == SNAKE) {
				anim.Play ("attack");
			}else if (botType == RAT) {
				anim.Play ("idle");
			}else if (botType == CHICKEN) {
				anim.Play ("run");
			}else if (botType == GOAT) {
				anim.Play ("ramAttack");
			}else if (botType == MAN) {
				// A man keeps his sword swing clip until it ends and only then falls back to the
				// fight stance, since Update calls this repeatedly while the player is in range.
				if(anim.IsPlaying("attack1")==false)
					anim.Play ("idlefight");
			}else if (botType == DRAGON) {
				anim.Play ("attack");
			}
		}
	}

	void Update ()
	{
		
			
			// Nothing runs outside the Play game state, dead countdowns included, so corpses also
			// wait.
			if (gm.gameState == GameManager.GameState.Play) {
			if (!isDead) {
				// A bot with health left acts. At zero or below it dies once in the branch further
				// down, or, if tagged Comp, simply stops acting.
				if (healthCurrent > 0) {
					if (healthCurrent < healthMax) {
						// Any damage makes the bot aggressive. Only a BotBorder trigger clears
						// this, and it also lowers healthMax so the check here stays false.
						agressive = true;
					}

					// Run moves five times runSpeed per second and walk three times, with
					// turnSpeed added to the yaw. Idle and attack states do not move here.
					if (state == ARUN) {
						transform.rotation = Quaternion.Euler (0, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0);
						if (!moveback) {
							transform.position += transform.forward * runSpeed * 5 * Time.deltaTime;
						} else {
							transform.position -= transform.forward * runSpeed * 5 * Time.deltaTime;
						}
					} else if (state == AWALK) {
						transform.rotation = Quaternion.Euler (0, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0);
						if (!moveback) {
							transform.position += transform.forward * runSpeed * 3 * Time.deltaTime;
						} else {
							transform.position -= transform.forward * runSpeed * 3 * Time.deltaTime;
						}
					}
					// Checked every 12th frame. Random.Range with ints excludes the max, so roll
					// is 0..79: about 1 in 80 checks each switches to idle, run or walk.
					if (Time.frameCount % 12 == 0) {
						roll = UnityEngine.Random.Range (0, 80);
						if (roll == 0)
							ChangeState (AIDLE);
						else if (roll == 1)
							ChangeState (ARUN);
						else if(roll==2)
							ChangeState (AWALK);
					}
				
					// если объект - существо
					if (gameObject.CompareTag ("Animal")) {
						// The 3D distance drives following and biting, while the flat distance,
						// which ignores height, decides despawning.
						sqrDistToPlayer = (trThis.position - trPlayer.position).sqrMagnitude;
					sqrFlatDistToPlayer=(new Vector3(trThis.position.x,0,trThis.position.z)-new Vector3(trPlayer.position.x,0,trPlayer.position.z)).sqrMagnitude;
						
						// если игрок слишком далеко
						if (sqrFlatDistToPlayer > DISTTODESTROYSQR) {
							if (iNeed == false)
								Destroy (gameObject);
						}
						if (sqrDistToPlayer < distToFollow) {
							// The bot only follows when the player is within 1.6 units of its
							// height.
							if ((Mathf.Abs (trThis.position.y - trPlayer.position.y)) < 1.6f) {
								if (agressive) {

									runSpeed = speedAnimal;
									transform.rotation = Quaternion.Euler (0, tq.eulerAngles.y, 0);
									// The bot faces the player in yaw only. The full look rotation
									// is stored in tq and then reduced to its y angle.
									transform.rotation = Quaternion.LookRotation (gm.PL.transform.position - transform.position, Vector3.up);
									tq = transform.rotation;
									if (!moveback) {
										transform.rotation = Quaternion.Euler (0, tq.eulerAngles.y, 0);
									} else {
										transform.rotation = Quaternion.Euler (0, tq.eulerAngles.y + 180, 0);
									}

									// The values are squared. With distToAttack 2 (stored as 4)
									// the attack pose starts below 3, about 1.73 units.
									if (sqrDistToPlayer < distToAttack*0.75f) {
										ChangeState (AATTACK);
									}



									// The bite check runs once per 1.5 seconds, and the cooldown
									// is reset even when the head is out of reach.
									if (timeAttack <= 0) {
										roll = 0;
										if (roll == 0) {
											// Reach is measured from the head object, not the
											// body, against the squared attack distance.
											if ((head.transform.position - trPlayer.position).sqrMagnitude < distToAttack) {
												// Damage is subtracted straight from the player's
												// health, and FadeRed flashes the screen.
												plc.healthCurrent -= damage;// урон
												GameObject.Find ("FadeRed").GetComponent<FadeRed> ().StartFade ();
												if (botType == STAG) {
													plc.SoundPlay ("small_animal_attack");
												} else if (botType == MAGPIE) {
													plc.SoundPlay ("small_animal_attack");
												} else if (botType == RAVEN) {
													plc.SoundPlay ("small_animal_attack");
												} else if (botType == FOX) {
													plc.SoundPlay ("small_animal_attack");
												} else if (botType == BOAR) {
													plc.SoundPlay ("pig_attack");
												} else if (botType == WOLF) {
													plc.SoundPlay ("wolf_attack");
												} else if (botType == BEAR) {
													plc.SoundPlay ("big_animal_attack");
												} else if (botType == HORSE) {
													plc.SoundPlay ("horse_attack");
												} else if (botType == SNAKE) {
													plc.SoundPlay ("small_animal_attack");
												} else if (botType == RAT) {
													plc.SoundPlay ("small_animal_attack");
												} else if (botType == RABBIT) {
													plc.SoundPlay ("small_animal_attack");
												} else if (botType == MAN) {
													
													// The swing clip is started directly.
													// ChangeState(AATTACK) below sees attack1 playing
													// and leaves it running.
													plc.SoundPlay ("swordSwing");
													anim.Play ("attack1");
												} else if (botType == GOAT) {
													plc.SoundPlay ("Goat");
												} else if (botType == DRAGON) {
													plc.SoundPlay ("big_animal_hit");
												}
												ChangeState (AATTACK);
											}
										} else if (roll == 1) {
											if (sqrDistToPlayer < distToAttack * 2f) {
												ChangeState (AWALK);
											}
										}



										// Past twice the squared attack distance, about 1.41 times
										// the distance, the bot switches to running.
										if (sqrDistToPlayer > distToAttack * 2) {
											ChangeState (ARUN);
										}
										timeAttack = 1.5f;
									} else {
										timeAttack -= Time.deltaTime;
									}

									// Within the attack pose range it moves at a quarter of its
									// speed; elsewhere it moves at full speed.
									if (sqrDistToPlayer < distToAttack*0.75f) {
										runSpeed = speedAnimal / 4f;
									}

									else
										runSpeed = speedAnimal;
								} else if (coward) {
									// Turns its back on the player (its front, with moveback) and runs.
									runSpeed = speedAnimal;
									tq = Quaternion.LookRotation (transform.position - gm.PL.transform.position, Vector3.up);
									transform.rotation = Quaternion.Euler (0, tq.eulerAngles.y + (moveback ? 180 : 0), 0);
									
									// Once the state is ARUN, this move comes on top of the run
									// step at the top of Update.
									if (!moveback) {
										transform.position += transform.forward * runSpeed * 5 * Time.deltaTime;
									} else {
										transform.position -= transform.forward * runSpeed * 5 * Time.deltaTime;
									}
									
									ChangeState (ARUN);
								} else {
									runSpeed = speedAnimal;
								}
							} else {
								runSpeed = speedAnimal;
							}
						} else {	
							runSpeed = speedAnimal;
						}
					} else if (gameObject.CompareTag ("food")) {
					// Food-tagged objects only check for despawning, at a squared 3D distance over
					// 9000, about 95 units.
					sqrDistToPlayer = (trThis.position - trPlayer.position).sqrMagnitude;

						
						// если игрок слишком далеко
						if (sqrDistToPlayer > 9000f) {
							if (iNeed == false)
								Destroy (gameObject);
						}
						runSpeed = speedAnimal;
					}

				} else if (!gameObject.CompareTag ("Comp")) {

					// isDead is set first, so the rewards and counters below are given only once.
					// Later frames go to the dead countdown.
					isDead = true;
					// смерть NPC
					
					if (botType == FOX) {
						// Each type's kill counter on the player rises only when
						// task_aux.correct_zone is set, while XP and xpCurrency are always
						// credited. DRAGON has no counter.
						if(plc.task_aux.correct_zone){
							plc.currentFox++;}
						gm.playerInfo.XP += 35;
						gm.playerInfo.xpCurrency += 35;
						Sounder.Instance.Play ("get_goins");
						anim.Play ("death");
						plc.SoundPlay ("big_animal_dei");
					} else if (botType == BOAR) {
						if(plc.task_aux.correct_zone){
							plc.currentBoar++;}
						gm.playerInfo.XP+=45;
						gm.playerInfo.xpCurrency+=45;
						Sounder.Instance.Play ("get_goins");
						anim.Play ("death");
						plc.SoundPlay ("smal_animal_die");
					} else if (botType == STAG) {
						if(plc.task_aux.correct_zone){
							plc.currentStag++;}
						gm.playerInfo.XP += 40;
						gm.playerInfo.xpCurrency += 40;
						Sounder.Instance.Play ("get_goins");
						anim.Play ("death");
						plc.SoundPlay ("big_animal_dei");
					} else if (botType == WOLF) {
						if(plc.task_aux.correct_zone){
							plc.currentWofs++;}
						gm.playerInfo.XP += 50;
						gm.playerInfo.xpCurrency += 50;
						Sounder.Instance.Play ("get_goins");
						anim.Play ("death");
						plc.SoundPlay ("big_animal_dei");
					} else if (botType == BEAR) {
						if(plc.task_aux.correct_zone){
							plc.currentBear++;}
						gm.playerInfo.XP += 100;
						gm.playerInfo.xpCurrency += 100;
						Sounder.Instance.Play ("get_goins");
						anim.Play ("4LegsDeath");
						plc.SoundPlay ("big_animal_dei");
					} else if (botType == HORSE) {
						if(plc.task_aux.correct_zone){
							plc.currentHorse++;}
						gm.playerInfo.XP += 80;
						gm.playerInfo.xpCurrency += 80;
						Sounder.Instance.Play ("get_goins");
						// ClampForever holds the last frame of the horse's death clip.
						anim ["Death"].wrapMode = WrapMode.ClampForever;
						anim.Play ("Death");
						plc.SoundPlay ("big_animal_dei");
					}else if (botType == SNAKE) {
						if(plc.task_aux.correct_zone){
							plc.currentSnake++;}
						gm.playerInfo.XP += 20;
						gm.playerInfo.xpCurrency += 20;
						Sounder.Instance.Play ("get_goins");
						anim.Play ("die");
						plc.SoundPlay ("big_animal_dei");
					}else if (botType == RAT) {
						if(plc.task_aux.correct_zone){
							plc.currentRat++;}
						gm.playerInfo.XP += 10;
						gm.playerInfo.xpCurrency += 10;
						// Rats, rabbits and chickens stay 10 seconds instead of the default 8.
						deadTimer = 10f;
						Sounder.Instance.Play ("get_goins");
						anim.Play ("die");
						plc.SoundPlay ("big_animal_dei");
					}else if (botType == RABBIT) {
						if(plc.task_aux.correct_zone){
							plc.currentRabbit++;}
						gm.playerInfo.XP += 15;
						gm.playerInfo.xpCurrency += 15;
						deadTimer = 10f;
						Sounder.Instance.Play ("get_goins");
						anim.Play ("death");
						plc.SoundPlay ("big_animal_dei");
					}else if (botType == CHICKEN) {
						if(plc.task_aux.correct_zone){
							plc.currentChicken++;}
						gm.playerInfo.XP += 15;
						gm.playerInfo.xpCurrency += 15;
						deadTimer = 10f;
						Sounder.Instance.Play ("get_goins");
						anim.Play ("death");
						plc.SoundPlay ("big_animal_dei");
					}else if (botType == GOAT) {
						if(plc.task_aux.correct_zone){
							plc.currentGoat++;}
						gm.playerInfo.XP += 15;
						gm.playerInfo.xpCurrency += 15;
						Sounder.Instance.Play ("get_goins");
						anim.Play ("death");
						plc.SoundPlay ("big_animal_dei");
					}else if (botType == MAN) {
						if(plc.task_aux.correct_zone){
							plc.currentMan++;}
						gm.playerInfo.XP += 100;
						gm.playerInfo.xpCurrency += 100;
						Sounder.Instance.Play ("get_goins");
						anim.Play ("die");
						plc.SoundPlay ("manDying");
					}else if (botType == DRAGON) {
						gm.playerInfo.XP += 200;
						gm.playerInfo.xpCurrency += 200;
						Sounder.Instance.Play ("get_goins");
						anim.Play ("death");
						plc.SoundPlay ("big_animal_dei");
					}
					// Counted for every death here, including types with no branch above.
					plc.gameObject.GetComponent<MissionManager> ().killCurrent++;
				
				}
				}else {
				// Counts down from 8 seconds, or from whatever the death branch or a trigger set.
				deadTimer -= Time.deltaTime;
				if (deadTimer < 0f) {
					Destroy (gameObject);
				}
				}
				

			
			}
		
	}

	// если сработал триггер
	private void OnTriggerEnter (Collider col)
	{
		// Food objects ignore borders. Any other bot hitting a BotBorder turns round and calms
		// down. Setting healthMax to its current health shows a full bar and stops Update from
		// making it aggressive again.
		if (!gameObject.CompareTag ("food")) {
			if (col.gameObject.CompareTag ("BotBorder")) {
				tq = transform.rotation;

				transform.rotation = Quaternion.Euler (0, tq.eulerAngles.y + 180, 0);
				healthMax = healthCurrent;
				agressive = false;
			}
		}
		// A deadly zone skips the death branch in Update, so it gives no XP, counters or death
		// clip. The body is removed after 3 seconds.
		if (col.gameObject.CompareTag ("DeadForAnimal")) {
			isDead = true;
			deadTimer = 3f;
		}

		if (col.gameObject.CompareTag ("water")) {
			// A bot that may not swim turns round, then makes up to 24 one-unit probes ahead.
			// While a probe hits water it turns a further i*24 degrees, giving headings of 0, 24,
			// 72 and so on. It stops at the first hit that is not water, and a probe that hits
			// nothing leaves the heading unchanged.
			if (!canBeInWater) {
				transform.rotation = Quaternion.Euler (0, transform.rotation.eulerAngles.y + 180, 0);
				
				RaycastHit hit;
				for (int i=0; i<24; i++) {
					
					if (Physics.Raycast (transform.position, transform.forward * 1, out hit, 1.0f)) {
						if (hit.collider.tag == "water") {
							transform.rotation = Quaternion.Euler (0, transform.rotation.eulerAngles.y + i * 24, 0);
						} else {
							break;
						}
					}
				}	
			}
			// Set for every bot, swimmer or not, and cleared in OnTriggerExit.
			isInWater = true;
		}
	}

	// если прошло движение триггера
	private void OnTriggerExit (Collider col)
	{
		if (col.gameObject.CompareTag ("water")) {
			isInWater = false;
		}
	}
}
