/*
 * Saves a player's entry to record.txt in the persistent data folder and reads all entries back
 * into a top-three ranking. WriteFile appends four lines per entry (grade, name, phone, score) and
 * then returns to scene 0. ReadFile reads the file in groups of four lines, sorts the entries by
 * score from highest to lowest, and fills the three text slots.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class information : MonoBehaviour
{
    public List<lank> lanklist = new List<lank>();
    /// <summary>
    /// Holds one ranking entry; the phone line read from the file is not stored here.
    /// </summary>
    public struct lank
    {
        public lank(string grade, string name, int score)
        {
            this.grade = grade;
            this.name = name;
            this.score = score;
        }
        public string grade;
        public string name;
        public int score;
    }
    public InputField gradenumber;
    public InputField name;
    public InputField phonenumber;
    public void WriteFile()
    {
        // The file is opened in append mode, so each call adds a record after the earlier ones.
        StreamWriter sw = new StreamWriter(Path.Combine(Application.persistentDataPath, "record.txt"), true);
        sw.WriteLine(gradenumber.text);
        sw.WriteLine(name.text);
        sw.WriteLine(phonenumber.text);
        sw.WriteLine(PB.score);
        sw.Close();
        SceneManager.LoadScene(0);
    }

    public Text[] gradeT = new Text[3];
    public Text[] nameT = new Text[3];
    public Text[] scoreT = new Text[3];

    public void ReadFile()
    {
        lanklist.Clear();
        string path = Path.Combine(Application.persistentDataPath, "record.txt");
        StreamReader sr = File.Exists(path) ? new StreamReader(path) : null;
        if (sr != null)
        {
            while (!sr.EndOfStream)
            {
                string grade = sr.ReadLine();
                string playerName = sr.ReadLine();
                string phone = sr.ReadLine();
                // Every fourth line is taken as the score, so reading depends on each record
                // having exactly four lines.
                int playerScore = int.Parse(sr.ReadLine());
                lanklist.Add(new lank(grade, playerName, playerScore));
            }
            lanklist.Sort((A, B) => B.score.CompareTo(A.score));
        }
        // With fewer than three records, the remaining slots keep their previous text.
        for (int i = 0; i < 3 && i < lanklist.Count; i++)
        {
            gradeT[i].text = lanklist[i].grade;
            nameT[i].text = lanklist[i].name;
            scoreT[i].text = lanklist[i].score+"";
        }
        sr?.Close();
    }
}
