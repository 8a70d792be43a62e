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
        this.URL = Environment.GetEnvironmentVariable("SCORE_URL") ?? "http://203.0.113.10/~gameuser/GameFiles/CheckBabyScore.php";
        hash = "FORM_HASH_PLACEHOLDER";
    }

    public virtual void Start()
    {
        object component = GameObject.Find("NonDestroyable").GetComponent("NameHolder");
        this.Name = (string)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(component, "Name"), typeof(string));
        if (this.Name == string.Empty)
        {
            this.Name = "Anonymous";
        }

        print((object)this.Name);
    }

    public virtual void Update()
    {
        int num = 0;
        Vector3 zero = this.transform.position;
        float num2;
        zero.x = num2 = num;
        Vector3 vector = default(Vector3);
        this.transform.position = vector = zero;
        if (!(Time.time - 1 <= this.SetTime) && !this.Over)
        {
            if (!(Vector3.Distance(this.SavedPos, this.transform.position) >= 0.2f))
            {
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
            float num = (float)checked(Screen.width / 2 - 100);
            float num2 = 0f;
            float num4 = 100f;
            float num6 = 200f;
            GUI.skin = this.GUIskin2;
            GUI.Box(new Rect(num, num2, num6, num4), " ");
            float num7 = (float)checked(Screen.width / 2 + 5);
            float num8 = 37f;
            float num10 = 30f;
            float num12 = 100f;
            GUI.Label(new Rect(num7, num8, num12, num10), RuntimeServices.op_Addition(this.DistanceTravled, string.Empty));
            this.DistanceTravled = Mathf.Round(this.transform.position.z + 8f);
            return;
        }

        GUI.skin = this.GUIskin;
        float num13 = (float)checked(Screen.width / 2 - 200);
        float num14 = (float)checked(Screen.height / 2 - 100);
        float num16 = 400f;
        float num18 = 200f;
        GUI.Label(checked(new Rect(num13, num14, num16, num18)), this.Background);
        if (GUI.Button(new Rect((float)Screen.width - 169.5f, (float)Screen.height - 238.5f, 169.5f, 238.5f), " "))
        {
            Application.LoadLevel("ShopScene");
        }

        float num19 = (float)checked(Screen.width / 2 + 7);
        float num20 = (float)checked(Screen.height / 2 - 60);
        float num22 = 400f;
        float num24 = 20f;
        GUI.Label(checked(new Rect(num19, num20, num22, num24)), RuntimeServices.op_Addition(this.DistanceTravled, " Meters"));
        float num25 = (float)checked(Screen.width / 2 - 130);
        float num26 = (float)checked(Screen.height / 2 - 20);
        float num28 = 400f;
        float num30 = 20f;
        GUI.Label(checked(new Rect(num25, num26, num28, num30)), this.Display);
        float num31 = (float)checked(Screen.width / 2 - 50);
        float num32 = (float)checked(Screen.height / 2 + 6);
        float num34 = 400f;
        float num36 = 20f;
        GUI.Label(checked(new Rect(num31, num32, num34, num36)), RuntimeServices.op_Addition(this.Score, " Points"));
    }

    public virtual System.Collections.IEnumerator EndRound()
    {
        this.Score = checked((int)Mathf.Round(this.DistanceTravled / 4));
        int oldScore = PlayerPrefs.GetInt("YourPoints");
        PlayerPrefs.SetInt("YourPoints", checked(oldScore + this.Score));
        GameObject.Find("LevelHolder").SendMessage("Over", GameObject.Find("Baby(Clone)"));
        this.Over = true;
        WWWForm form = new WWWForm();
        form.AddField("myform_hash", hash);
        form.AddField("myform_Score", checked((int)this.DistanceTravled));
        form.AddField("myform_Name", this.Name);
        WWW w = new WWW(this.URL, form);
        yield return w;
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
