/*
 * Tab spawns a glider prefab above the character, adds this component to it, passes the settings
 * and the character through Move, and hides the character. On the glider, isMoving makes Update
 * start Moving each frame, which steps it forward. After an obstacle ahead or time seconds, the
 * character is shown again two units behind the glider and the glider is destroyed.
 */
using UnityEngine;
using System.Collections;

public class deltaplaneDebug : MonoBehaviour
{
    public float speed;
    public float time;
    public GameObject deltaplane;
    Vector3 direction;
    bool isMoving = false;
    GameObject character;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab) && isMoving == false)
        {
            direction = transform.forward;
            GameObject playerDelt = Instantiate(deltaplane) as GameObject;
            playerDelt.transform.position = transform.position + transform.up;
            playerDelt.AddComponent<deltaplaneDebug>();
            playerDelt.GetComponent<deltaplaneDebug>().Move(direction, time, speed, gameObject);
            gameObject.SetActive(false);
        }
        if (isMoving == true)
        {
            StartCoroutine(Moving(direction, character));
        }
    }

    public void Move(Vector3 moveDirection, float moveTime, float moveSpeed, GameObject moveCharacter)
    {
        time = moveTime;
        speed = moveSpeed;
        direction = moveDirection;
        character = moveCharacter;
        isMoving = true;
    }

    IEnumerator Moving(Vector3 direction, GameObject character)
    {
        // The ray is as long as this frame's step, so a hit means the next move would reach the
        // obstacle.
        if (Physics.Raycast(transform.position, direction, speed * Time.deltaTime * time))
        {
            isMoving = false;
            character.SetActive(true);
            character.transform.position = transform.position - (character.transform.forward * 2);
            Destroy(gameObject);
            StopCoroutine("Moving");
        }
        else
            transform.Translate(direction * speed * Time.deltaTime * time);  
        yield return new WaitForSeconds(time);
        isMoving = false;
        character.SetActive(true);
        character.transform.position = transform.position - (character.transform.forward * 2);
        Destroy(gameObject);
        StopCoroutine("Moving");
    }





}
