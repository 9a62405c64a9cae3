// Replaces the iTween animation library with the three calls the game makes: MoveTo and RotateTo
// bring an object to its target over that many seconds of game time; Stop ends every running tween
// where it stands.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float seconds, spent;
    bool turn, stopped;

    public static void MoveTo(GameObject target, Vector3 position, float time) => Begin(target, position, time, false);
    public static void RotateTo(GameObject target, Vector3 rotation, float time) => Begin(target, rotation, time, true);

    public static void Stop()
    {
        foreach (iTween tween in FindObjectsOfType<iTween>())
        {
            tween.stopped = true;
            Destroy(tween);
        }
    }

    static void Begin(GameObject target, Vector3 goal, float time, bool turn)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.from = turn ? target.transform.eulerAngles : target.transform.position;
        tween.to = goal;
        tween.seconds = time;
        tween.turn = turn;
    }

    void Update()
    {
        if (stopped) return;
        spent += Time.deltaTime;
        float t = Mathf.Clamp(spent / seconds, 0, 1);
        if (turn)
            transform.eulerAngles = new Vector3(Mathf.LerpAngle(from.x, to.x, t), Mathf.LerpAngle(from.y, to.y, t), Mathf.LerpAngle(from.z, to.z, t));
        else
            transform.position = from + (to - from) * t;
        if (t == 1)
        {
            stopped = true;
            Destroy(this);
        }
    }
}
