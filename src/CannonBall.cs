/*
 * Runs one round for a launched object, pinning it to x = 0 and showing its distance until it
 * stops. It then turns the distance into points, adds them to the "YourPoints" total in
 * PlayerPrefs, and tells "LevelHolder" the round is over. It also posts the name and distance to
 * the score URL and shows the reply. Over switches OnGUI from the live readout to the results
 * screen.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CannonBall : MonoBehaviour
{
    public float SetTime;

    public Vector3 SavedPos;

    public string Name;

    public GUISkin GUIskin;

    public GUISkin GUIskin2;

    public string Display;

    public Texture2D Background;

    public int Score;

    private string URL;

    private string hash;

    private float DistanceTravled;

    private bool Over;

    public CannonBall()
    {
        this.Name = "Anonymous";
        // The SCORE_URL environment variable overrides the built-in endpoint.
        this.URL = Environment.GetEnvironmentVariable("SCORE_URL") ?? "http://203.0.113.10/~gameuser/GameFiles/CheckBabyScore.php";
        hash = "FORM_HASH_PLACEHOLDER";
    }

    public virtual void Start()
    {
        object component = GameObject.Find("NonDestroyable").GetComponent("NameHolder");
        // Name is read late-bound from the NameHolder component on the "NonDestroyable" object.
        this.Name = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(component, "Name"), typeof(string));
        if (this.Name == string.Empty)
        {
            this.Name = "Anonymous";
        }

        print(this.Name);
    }

    public virtual void Update()
    {
        Vector3 position = this.transform.position;
        position.x = 0;
        this.transform.position = position;
        // A check runs once more than a second has passed since the last checkpoint. A move of 0.2
        // units or more starts a new checkpoint, and anything less counts as stopped.
        if (!(Time.time - 1 <= this.SetTime) && !this.Over)
        {
            if (!(Vector3.Distance(this.SavedPos, this.transform.position) >= 0.2f))
            {
                // EndRound sets Over before its first yield, so the next frame cannot start a
                // second copy.
                this.StartCoroutine(this.EndRound());
            }
            else
            {
                this.SavedPos = this.transform.position;
                this.SetTime = Time.time;
            }
        }
    }

    public virtual void OnGUI()
    {
        if (!this.Over)
        {
            GUI.skin = this.GUIskin2;
            GUI.Box(new Rect(Screen.width / 2 - 100, 0, 200, 100), " ");
            GUI.Label(new Rect(Screen.width / 2 + 5, 37, 100, 30), this.DistanceTravled + string.Empty);
            // This is set after the label is drawn, so the readout lags one call. For example, z =
            // 32.4 gives round(40.4) = 40.
            this.DistanceTravled = Mathf.Round(this.transform.position.z + 8f);
            return;
        }

        GUI.skin = this.GUIskin;
        GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 100, 400, 200), this.Background);
        if (GUI.Button(new Rect(Screen.width - 169.5f, Screen.height - 238.5f, 169.5f, 238.5f), " "))
        {
            Application.LoadLevel("ShopScene");
        }

        GUI.Label(new Rect(Screen.width / 2 + 7, Screen.height / 2 - 60, 400, 20), this.DistanceTravled + " Meters");
        GUI.Label(new Rect(Screen.width / 2 - 130, Screen.height / 2 - 20, 400, 20), this.Display);
        GUI.Label(new Rect(Screen.width / 2 - 50, Screen.height / 2 + 6, 400, 20), this.Score + " Points");
    }

    public virtual System.Collections.IEnumerator EndRound()
    {
        // For example, 40 meters gives 10 points. Checked arithmetic throws OverflowException
        // instead of wrapping.
        this.Score = checked((int)Mathf.Round(this.DistanceTravled / 4));
        int oldScore = PlayerPrefs.GetInt("YourPoints");
        PlayerPrefs.SetInt("YourPoints", checked(oldScore + this.Score));
        GameObject.Find("LevelHolder").SendMessage("Over", GameObject.Find("Baby(Clone)"));
        this.Over = true;
        WWWForm form = new WWWForm();
        form.AddField("myform_hash", hash);
        // The server receives meters, not points.
        form.AddField("myform_Score", checked((int)this.DistanceTravled));
        form.AddField("myform_Name", this.Name);
        WWW w = new WWW(this.URL, form);
        yield return w;
        // On failure, Display keeps its previous text.
        if (w.error != null)
        {
            print((object)w.error);
            yield break;
        }
        else
        {
            this.Display = w.text;
            yield break;
        }
    }

    public virtual void Main()
    {
    }
}
