/*
 * Keeps the game's saved progress in plain text files under the directory held in fileName. The
 * files are a coin count, four item counts, option flags and, for each of the ten level numbers
 * 1–8, 100 and 101, one file of 100 stage lines. Each stage line is five underscore-separated
 * integers. Start checks each file: it creates the file with defaults when it is absent, or reads
 * it back when present, and loading a level file also rebuilds that level's static clear, star and
 * score totals and the two best scores. During play, setBestScore and setClear read the selected
 * level and stage from jsGameManager, update the matching in-memory line and totals, then rewrite
 * the whole level file through reSaveStageData. Crossed star, stage-count and best-score marks are
 * reported by SendMessage to the object named ADManager and to the manager object.
 */
using System;
using System.IO;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable]
public class jsDataManager : MonoBehaviour
{
    public static int moregameLoading;
    /// <summary>
    /// Read from and written back as the fourth line of option.txt; loadOptionDataFile adds one to
    /// it on each load of a complete file, or sets it to 2 when the file is rebuilt.
    /// </summary>
    public static int excuteNum;
    /// <summary>
    /// Fifth line of option.txt: parsed on a normal load, set to 0 when the file is rebuilt, and
    /// written back by saveOptionDataFile.
    /// </summary>
    public static int startLoading;
    /// <summary>
    /// One array per level number, each filled with 100 strings shaped star_score_f1_f2_f3 by
    /// makeDataFile or loadDataFile; entry i is stage i+1, and f1–f3 are the flags setClear sets to
    /// 1. A field stays null until that level's file has been made or loaded.
    /// </summary>
    public Array stage1;
    public Array stage2;
    public Array stage3;
    public Array stage4;
    public Array stage5;
    public Array stage6;
    public Array stage7;
    public Array stage8;
    public Array stage100;
    public Array stage101;

    /// <summary>
    /// Per level: stageTotalStarN is the sum of the first field over the level's 100 lines,
    /// stageTotalScoreN the sum of the second, and stageClearN the count of lines whose first field
    /// is above zero. loadDataFile adds onto these without zeroing them first, and setBestScore
    /// raises them by each improvement.
    /// </summary>
    public static int stageTotalStar1;
    public static int stageTotalScore1;
    public static int stageClear1;
    public static int stageTotalStar2;
    public static int stageTotalScore2;
    public static int stageClear2;
    public static int stageTotalStar3;
    public static int stageTotalScore3;
    public static int stageClear3;
    public static int stageTotalStar4;
    public static int stageTotalScore4;
    public static int stageClear4;
    public static int stageTotalStar5;
    public static int stageTotalScore5;
    public static int stageClear5;
    public static int stageTotalStar6;
    public static int stageTotalScore6;
    public static int stageClear6;
    public static int stageTotalStar7;
    public static int stageTotalScore7;
    public static int stageClear7;
    public static int stageTotalStar8;
    public static int stageTotalScore8;
    public static int stageClear8;
    public static int stageTotalStar100;
    public static int stageTotalScore100;
    public static int stageClear100;
    public static int stageTotalStar101;
    public static int stageTotalScore101;
    public static int stageClear101;

    /// <summary>
    /// PuzzleBestScore is the highest second field seen across levels 1–8 and AcadeBestScore across
    /// 100 and 101; both are also raised by the check…BestScore methods. TotalStar is the sum of
    /// the ten star totals.
    /// </summary>
    public static int AcadeBestScore;
    public static int PuzzleBestScore;
    public static int TotalStar;

    /// <summary>
    /// Compared with a level's stageClear count, not its stars: when a first clear takes that count
    /// from below 100 to 100, setBestScore sends nextLevelOpen.
    /// </summary>
    public static int nextOpenStarCount = 100;

    /// <summary>
    /// Receiver of setCoinCount, resetBgm, setSound, setBlind and nextLevelOpen; it is used without
    /// a null check, so it must be assigned before Start runs.
    /// </summary>
    public GameObject manager;

    /// <summary>
    /// Directory that prefixes every save path, set per platform by Main; it has to hold that
    /// directory before Start or any save method builds a path from it.
    /// </summary>
    public static string fileName = string.Empty;

    /// <summary>
    /// Four counts at indices 0–3, created by makeItemDataFile or loadItemDataFile; null until one
    /// of them runs, so setItemData and saveItemDataFile depend on itemfileChcek having run first.
    /// </summary>
    public static int[] itemCount;

    /// <summary>
    /// Runs the three single-file checks before the ten level files. Each level load recomputes
    /// TotalStar from all ten star totals, so TotalStar covers every level only after the last call
    /// here.
    /// </summary>
    void Start()
    {
        userfileChcek();
        itemfileChcek();
        optionfileChcek();

        fileCheck(1);
        fileCheck(2);
        fileCheck(3);
        fileCheck(4);
        fileCheck(5);
        fileCheck(6);
        fileCheck(7);
        fileCheck(8);
        fileCheck(100);
        fileCheck(101);
    }
    /// <summary>
    /// num selects Data{num}.txt. A missing file is created with 100 zero lines and leaves the
    /// totals as they are; an existing file is parsed as it stands, and loadDataFile expects 100
    /// lines whose first two fields are integers.
    /// </summary>
    public void fileCheck(int num)
    {
        if(!File.Exists(fileName+"/Data"+num+".txt"))
        {
            makeDataFile(num);
        }
        else
        {
            
            loadDataFile(num);
        }
    }

    /// <summary>
    /// Data.txt holds one line, the coin count. A newly made file starts at 0 and is not reported
    /// to manager; only a loaded one is sent through setCoinCount.
    /// </summary>
    public void userfileChcek()
    {
        if (!File.Exists(fileName + "/Data.txt"))
        {
            makeUserDataFile();
        }
        else
        {

            loadUserDataFile();
        }
    }
    public void makeUserDataFile()
    {
        // The StreamWriter(path) constructor creates or truncates the file, so every make and save
        // method here rewrites its file whole.
        StreamWriter sw = new StreamWriter(fileName + "/Data.txt");

        sw.WriteLine("0");

        sw.Flush();
        sw.Close();
    }
    public void loadUserDataFile()
    {
        StreamReader sr = File.OpenText(fileName + "/Data.txt");

        // int.Parse throws on an empty or non-numeric first line. DontRequireReceiver lets the
        // call pass silently if nothing on manager handles setCoinCount.
        manager.SendMessage("setCoinCount", int.Parse(sr.ReadLine()), SendMessageOptions.DontRequireReceiver);
        sr.Close();
    }
    /// <summary>
    /// Overwrites the single line with num itself, so callers pass the full new coin count: num 250
    /// gives the line "250".
    /// </summary>
    public void saveUserDataFile(int num)
    {
        StreamWriter sw = new StreamWriter(fileName + "/Data.txt");

        sw.WriteLine(string.Empty + num);

        sw.Flush();
        sw.Close();
    }

    public void itemfileChcek()
    {
        if (!File.Exists(fileName + "/ItemData.txt"))
        {
            makeItemDataFile();
        }
        else
        {

            loadItemDataFile();
        }
    }

    /// <summary>
    /// Writes four lines of 3 and sets itemCount to the same values, so memory and file agree
    /// without reading the file back.
    /// </summary>
    public void makeItemDataFile()
    {
        StreamWriter sw = new StreamWriter(fileName + "/ItemData.txt");

        sw.WriteLine(3);
        sw.WriteLine(3);
        sw.WriteLine(3);
        sw.WriteLine(3);

        sw.Flush();
        sw.Close();

        itemCount = new int[4];
        itemCount[0] = 3;
        itemCount[1] = 3;
        itemCount[2] = 3;
        itemCount[3] = 3;
    }

    /// <summary>
    /// Reads exactly four lines in order into indices 0–3; if a line is missing, ReadLine returns
    /// null and int.Parse throws.
    /// </summary>
    public void loadItemDataFile()
    {
        StreamReader sr = File.OpenText(fileName + "/ItemData.txt");

        itemCount = new int[4];
        itemCount[0] = int.Parse(sr.ReadLine());
        itemCount[1] = int.Parse(sr.ReadLine());
        itemCount[2] = int.Parse(sr.ReadLine());
        itemCount[3] = int.Parse(sr.ReadLine());
        sr.Close();
    }

    /// <summary>
    /// itemNumber is 1-based, from 1 to 4. The change is made in memory only; saveItemDataFile must be
    /// called to keep it. count may be negative to spend items.
    /// </summary>
    public static void setItemData(int itemNumber, int count)
    {
        itemCount[itemNumber - 1] += count;
    }
    /// <summary>
    /// Line order must match loadItemDataFile's reads, index 0 first, or the counts are shuffled on
    /// the next load.
    /// </summary>
    public void saveItemDataFile()
    {
        StreamWriter sw = new StreamWriter(fileName + "/ItemData.txt");

        sw.WriteLine(itemCount[0]);
        sw.WriteLine(itemCount[1]);
        sw.WriteLine(itemCount[2]);
        sw.WriteLine(itemCount[3]);

        sw.Flush();
        sw.Close();
    }
    /// <summary>
    /// option.txt lines, in order: BGM flag, sound flag, blind flag, excuteNum, startLoading.
    /// </summary>
    public void optionfileChcek()
    {
        
            if (!File.Exists(fileName + "/option.txt"))
            {
                
                makeOptionDataFile();
            }
            else
            {
                
                    loadOptionDataFile();
            }
        
    }

    /// <summary>
    /// Writes three flags of 1 and the current excuteNum but no fifth line, so the next
    /// loadOptionDataFile finds tStart null and takes its rebuild branch. Nothing here is sent to
    /// manager.
    /// </summary>
    public void makeOptionDataFile()
    {
        StreamWriter sw = new StreamWriter(fileName + "/option.txt");

        sw.WriteLine("1");
        sw.WriteLine("1");
        sw.WriteLine("1");
        sw.WriteLine(excuteNum.ToString());

        sw.Flush();
        sw.Close();
    }
    public void loadOptionDataFile()
    {
        StreamReader sr = File.OpenText(fileName + "/option.txt");

        // Reads up to five lines; ReadLine returns null past the end of the file, which the check
        // below treats the same as an empty line.
        string tBGM = sr.ReadLine();
        string tSound = sr.ReadLine();
        string tBlind = sr.ReadLine();
        string tNum = sr.ReadLine();
        string tStart = sr.ReadLine();

        sr.Close();
        // TryParse leaves excuteNum at 0 when tNum is missing or not a number; the parsed value
        // matters only on the branch where all five lines are present.
        int.TryParse(tNum, out excuteNum);

        // Any missing or empty line sends the file down the rebuild path: defaults are written,
        // excuteNum becomes 2 and startLoading 0, and no stored flags are sent to manager.
        if (tBGM == null || tBGM == "" || tSound == null || tSound == "" || tBlind == null || tBlind == "" || tNum == null || tNum == "" || tStart == null || tStart == "")
        {
            Debug.Log("make blind option");
            StreamWriter sw = new StreamWriter(fileName + "/option.txt");

            sw.WriteLine("1");
            sw.WriteLine("1");
            sw.WriteLine("1");
            sw.WriteLine("2");
            sw.WriteLine("0");

            sw.Flush();
            sw.Close();

            excuteNum = 2;
            startLoading = 0;
        }
        else
        {

            // Counts this load: a stored "4" is saved back as 5 by the saveOptionDataFile call
            // below.
            excuteNum++;
            startLoading = int.Parse(tStart);
            // SendMessage runs the receiver synchronously, so whatever resetBgm, setSound and
            // setBlind do to jsGameManager's flags has happened before saveOptionDataFile reads
            // them.
            manager.SendMessage("resetBgm", int.Parse(tBGM), SendMessageOptions.DontRequireReceiver);
            manager.SendMessage("setSound", int.Parse(tSound), SendMessageOptions.DontRequireReceiver);
            manager.SendMessage("setBlind", int.Parse(tBlind), SendMessageOptions.DontRequireReceiver);
        }
        // Runs on both paths and rewrites the file again, so the rebuild defaults above last only
        // until this call replaces the flag lines with jsGameManager's current flags.
        saveOptionDataFile();
        
    }
    /// <summary>
    /// Writes each jsGameManager flag as 1 or 0, then excuteNum and startLoading, giving the
    /// five-line layout loadOptionDataFile expects.
    /// </summary>
    public void saveOptionDataFile()
    {
        StreamWriter sw = new StreamWriter(fileName + "/option.txt");

        if (!jsGameManager.isBgm)
        {
            
            sw.WriteLine(0);
        }
        else
            sw.WriteLine(1);

        if (!jsGameManager.isSound)
        {
            
            sw.WriteLine(0);
        }
        else
            sw.WriteLine(1);

        if (!jsGameManager.isBlind)
        {
            
            sw.WriteLine(0);
        }
        else
            sw.WriteLine(1);

        sw.WriteLine(excuteNum);

        sw.WriteLine(startLoading);

        sw.Flush();
        sw.Close();
    }

    /// <summary>
    /// Replaces the level's array with a new one and fills file and array in step with 100 lines of
    /// "0_0_0_0_0", so each entry matches its line; the totals fields are left untouched. A num
    /// outside the ten listed values still gets a file of 100 zero lines but no array.
    /// </summary>
    public void makeDataFile(int num)
    {
        StreamWriter sw = new StreamWriter(fileName + "/Data" + num + ".txt");
        switch (num)
        {
            case 1:
            stage1 = new Array();
            
            break;
            case 2:
            stage2 = new Array();
            
            break;
            case 3:
            stage3 = new Array();
            
            break;
            case 4:
            stage4 = new Array();
            
            break;
            case 5:
            stage5 = new Array();
            
            break;
            case 6:
            stage6 = new Array();
            
            break;
            case 7:
            stage7 = new Array();
            
            break;
            case 8:
            stage8 = new Array();
            
            break;
            case 100:
            stage100 = new Array();
           
            break;
            case 101:
            stage101 = new Array();
           
            break;
        }
        for (int i = 0; i < 100; i++)
        {
            sw.WriteLine("0" + "_" + "0" + "_" + "0" + "_" + "0" + "_" + "0");

            if (num == 1)
                stage1.push("0" + "_" + "0" + "_" + "0" + "_" + "0" + "_" + "0");
            if (num == 2)
                stage2.push("0" + "_" + "0" + "_" + "0" + "_" + "0" + "_" + "0");
            if (num == 3)
                stage3.push("0" + "_" + "0" + "_" + "0" + "_" + "0" + "_" + "0");
            if (num == 4)
                stage4.push("0" + "_" + "0" + "_" + "0" + "_" + "0" + "_" + "0");
            if (num == 5)
                stage5.push("0" + "_" + "0" + "_" + "0" + "_" + "0" + "_" + "0");
            if (num == 6)
                stage6.push("0" + "_" + "0" + "_" + "0" + "_" + "0" + "_" + "0");
            if (num == 7)
                stage7.push("0" + "_" + "0" + "_" + "0" + "_" + "0" + "_" + "0");
            if (num == 8)
                stage8.push("0" + "_" + "0" + "_" + "0" + "_" + "0" + "_" + "0");
            if (num == 100)
                stage100.push("0" + "_" + "0" + "_" + "0" + "_" + "0" + "_" + "0");
            if (num == 101)
                stage101.push("0" + "_" + "0" + "_" + "0" + "_" + "0" + "_" + "0");
        }

        //정보 저장
        sw.Flush();
        sw.Close();
    }
    /// <summary>
    /// num is an object, so a boxed int matches the int case labels; it also forms the file name.
    /// Entries 0–99 of the chosen array are written in order, which needs at least 100 entries. A
    /// value matching no case leaves the truncated file empty.
    /// </summary>
    public void reSaveStageData(object num)
    {
        StreamWriter sw = new StreamWriter(fileName + "/Data" + num + ".txt");

        for (int i = 0; i < 100; i++)
        {
            switch (num)
            {
                case 1:
                    sw.WriteLine(stage1[i]);
                    break;
                case 2:
                    sw.WriteLine(stage2[i]);
                    break;
                case 3:
                    sw.WriteLine(stage3[i]);
                    break;
                case 4:
                    sw.WriteLine(stage4[i]);
                    break;
                case 5:
                    sw.WriteLine(stage5[i]);
                    break;
                case 6:
                    sw.WriteLine(stage6[i]);
                    break;
                case 7:
                    sw.WriteLine(stage7[i]);
                    break;
                case 8:
                    sw.WriteLine(stage8[i]);
                    break;
                case 100:
                    sw.WriteLine(stage100[i]);
                    break;
                case 101:
                    sw.WriteLine(stage101[i]);
                    break;
            }
        }

        //정보 저장
        sw.Flush();
        sw.Close();
    }
    /// <summary>
    /// Reads 100 lines into a new array and uses each line's first two fields to add to the level's
    /// clear, star and score totals and to raise the best score. Levels 1–8 feed PuzzleBestScore,
    /// while 100 and 101 feed AcadeBestScore. Example: the line "2_340_1_1_0" adds 1 to stageClear,
    /// 2 to stageTotalStar and 340 to stageTotalScore, and lifts PuzzleBestScore to 340 if it was
    /// lower.
    /// </summary>
    public void loadDataFile(int num)
    {
        int i = 0;
        string line = string.Empty;
        int star = 0;
        int score = 0;
        StreamReader sr = File.OpenText(fileName + "/Data" + num + ".txt");

        if (num == 1)
        {
            stage1 = new Array();
            // This loop counts 0–99 and the others count 1–100; every branch reads exactly 100
            // lines, and i is not used inside.
            for (i = 0; i < 100; i++)
            {
                line = sr.ReadLine();

                // Only fields 0 and 1 are parsed here; the other three stay inside the stored line
                // untouched.
                star = int.Parse(line.Split(char.Parse("_"))[0]);
                score = int.Parse(line.Split(char.Parse("_"))[1]);
                if (PuzzleBestScore < score)
                    PuzzleBestScore = score;
                stage1.push(line.ToString());

                if (star > 0)
                    stageClear1++;
                stageTotalStar1 += star;
                
                stageTotalScore1 += score;
            }
        }
        else if (num == 2)
        {
            stage2 = new Array();
            for (i = 1; i <= 100; i++)
            {
                line = sr.ReadLine();

                star = int.Parse(line.Split(char.Parse("_"))[0]);
                score = int.Parse(line.Split(char.Parse("_"))[1]);
                if (PuzzleBestScore < score)
                    PuzzleBestScore = score;

                stage2.push(line.ToString());

                if (star > 0)
                    stageClear2++;
                stageTotalStar2 += star;
                
                stageTotalScore2 += score;
            }
        }
        else if (num == 3)
        {
            stage3 = new Array();
            for (i = 1; i <= 100; i++)
            {
                line = sr.ReadLine();
                star = int.Parse(line.Split(char.Parse("_"))[0]);
                score = int.Parse(line.Split(char.Parse("_"))[1]);

                if (PuzzleBestScore < score)
                    PuzzleBestScore = score;

                stage3.push(line.ToString());

                if (star > 0)
                    stageClear3++;
                stageTotalStar3 += star;
                
                stageTotalScore3 += score;
            }
        }
        else if (num == 4)
        {
            stage4 = new Array();
            for (i = 1; i <= 100; i++)
            {
                line = sr.ReadLine();
                star = int.Parse(line.Split(char.Parse("_"))[0]);
                score = int.Parse(line.Split(char.Parse("_"))[1]);

                if (PuzzleBestScore < score)
                    PuzzleBestScore = score;

                stage4.push(line.ToString());

                if (star > 0)
                    stageClear4++;
                stageTotalStar4 += star;
                
                stageTotalScore4 += score;
            }
        }
        else if (num == 5)
        {
            stage5 = new Array();
            for (i = 1; i <= 100; i++)
            {
                line = sr.ReadLine();
                star = int.Parse(line.Split(char.Parse("_"))[0]);
                score = int.Parse(line.Split(char.Parse("_"))[1]);

                if (PuzzleBestScore < score)
                    PuzzleBestScore = score;

                stage5.push(line.ToString());
                if (star > 0)
                    stageClear5++;
                stageTotalStar5 += star;
               
                stageTotalScore5 += score;
            }
        }
        else if (num == 6)
        {
            stage6 = new Array();
            for (i = 1; i <= 100; i++)
            {
                line = sr.ReadLine();
                star = int.Parse(line.Split(char.Parse("_"))[0]);
                score = int.Parse(line.Split(char.Parse("_"))[1]);

                if (PuzzleBestScore < score)
                    PuzzleBestScore = score;

                stage6.push(line.ToString());
                if (star > 0)
                    stageClear6++;
                stageTotalStar6 += star;
                
                stageTotalScore6 += score;
            }
        }
        else if (num == 7)
        {
            stage7 = new Array();
            for (i = 1; i <= 100; i++)
            {
                line = sr.ReadLine();
                star = int.Parse(line.Split(char.Parse("_"))[0]);
                score = int.Parse(line.Split(char.Parse("_"))[1]);

                if (PuzzleBestScore < score)
                    PuzzleBestScore = score;

                stage7.push(line.ToString());
                if (star > 0)
                    stageClear7++;
                stageTotalStar7 += star;
                
                stageTotalScore7 += score;
            }
        }
        else if (num == 8)
        {
            stage8 = new Array();
            for (i = 1; i <= 100; i++)
            {
                line = sr.ReadLine();
                star = int.Parse(line.Split(char.Parse("_"))[0]);
                score = int.Parse(line.Split(char.Parse("_"))[1]);

                if (PuzzleBestScore < score)
                    PuzzleBestScore = score;

                stage8.push(line.ToString());
                if (star > 0)
                    stageClear8++;
                stageTotalStar8 += star;
                
                stageTotalScore8 += score;
            }
        }
        else if (num == 100)
        {
            stage100 = new Array();
            for (i = 1; i <= 100; i++)
            {
                line = sr.ReadLine();
                star = int.Parse(line.Split(char.Parse("_"))[0]);
                score = int.Parse(line.Split(char.Parse("_"))[1]);

                if (AcadeBestScore < score)
                    AcadeBestScore = score;

                stage100.push(line.ToString());
                if (star > 0)
                    stageClear100++;
                stageTotalStar100 += star;
                
                stageTotalScore100 += score;
            }
        }
        else if (num == 101)
        {
            stage101 = new Array();
            for (i = 1; i <= 100; i++)
            {
                line = sr.ReadLine();
                star = int.Parse(line.Split(char.Parse("_"))[0]);
                score = int.Parse(line.Split(char.Parse("_"))[1]);

                if (AcadeBestScore < score)
                    AcadeBestScore = score;

                stage101.push(line.ToString());
                if (star > 0)
                    stageClear101++;
                stageTotalStar101 += star;
                
                stageTotalScore101 += score;
            }
        }

        sr.Close();

        // Recomputed from all ten star totals after every level load, so after Start's last
        // fileCheck it covers every level.
        TotalStar = stageTotalStar101 + stageTotalStar100 + stageTotalStar8 + stageTotalStar7 + stageTotalStar6 + stageTotalStar5 + stageTotalStar4 + stageTotalStar3 + stageTotalStar2 + stageTotalStar1;
    }

    public void Update()
    {
    }
    /// <summary>
    /// Returns the level's stored array field, or null for a number outside the ten levels; the
    /// field itself is null until that level's file was made or loaded.
    /// </summary>
    public Array getLevelData(int num)
    {
        switch (num)
        {
            case 1:
                return stage1;
            case 2:
                return stage2;
            case 3:
                return stage3;
            case 4:
                return stage4;
            case 5:
                return stage5;
            case 6:
                return stage6;
            case 7:
                return stage7;
            case 8:
                return stage8;
            case 100:
                return stage100;
            case 101:
                return stage101;
            default:
                return null;
        }
    }
    /// <summary>
    /// selectedStage is a 1-based stage number held as a string, so stage "1" reads index 0.
    /// Returns the stored line as an object, or null for an unlisted level; int.Parse throws if
    /// either selection is not numeric.
    /// </summary>
    public object getStageData()
    {
        int stageNumber = int.Parse(jsGameManager.selectedStage);
        int levelNumber = int.Parse(jsGameManager.selectedLevel);

        switch (levelNumber)
        {
            case 1:
                return stage1[stageNumber - 1];
            case 2:
                return stage2[stageNumber - 1];
            case 3:
                return stage3[stageNumber - 1];
            case 4:
                return stage4[stageNumber - 1];
            case 5:
                return stage5[stageNumber - 1];
            case 6:
                return stage6[stageNumber - 1];
            case 7:
                return stage7[stageNumber - 1];
            case 8:
                return stage8[stageNumber - 1];
            case 100:
                return stage100[stageNumber - 1];
            case 101:
                return stage101[stageNumber - 1];
            default:
                return null;
        }
    }
    public void checkTotalAcadeStage()
    {
        int stageNumber = int.Parse(jsGameManager.selectedStage);
        int levelNumber = int.Parse(jsGameManager.selectedLevel);
        // Turns a level of 100 or 101 plus a stage into one running number: level 101 stage 7
        // gives (101-100)*100+7 = 107, and level 100 stage 7 gives 7.
        int tStage = (levelNumber - 100) * 100 + stageNumber;

        Debug.Log("checkTotalAcadeStage levelNumber =" + levelNumber + " stageNumber = " + stageNumber + " stage = " + tStage);

        // GameObject.Find's result is used without a null check, so an active object named
        // ADManager must exist when this runs.
        GameObject.Find("ADManager").SendMessage("GPGS_Achievement_Submit_AcadeStage", tStage, SendMessageOptions.DontRequireReceiver);
    }
    public void checkTotalPuzzleStage()
    {
        int stageNumber = int.Parse(jsGameManager.selectedStage);
        int levelNumber = int.Parse(jsGameManager.selectedLevel);
        // Same running-number scheme from level 1: level 3 stage 25 gives (3-1)*100+25 = 225.
        int tStage = (levelNumber - 1) * 100 + stageNumber;
        GameObject.Find("ADManager").SendMessage("GPGS_Achievement_Submit_PuzzleStage", tStage, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Compares the old TotalStar with a fresh sum of the ten star totals and reports only the
    /// highest mark crossed, since each later if overwrites star. Example: 28 before and 55 after
    /// crosses 30 and 50, so only 2 is sent. No change in total sends nothing.
    /// </summary>
    public void checkTotalStar()
    {
        int star = 0;
        int tTotal = TotalStar;
        TotalStar = stageTotalStar1 + stageTotalStar2 + stageTotalStar3 + stageTotalStar4 + stageTotalStar5 + stageTotalStar6 + stageTotalStar7 + stageTotalStar8 + stageTotalStar100 +stageTotalStar101;
        if (tTotal < 30 && TotalStar>=30)
            star = 1;
        if (tTotal < 50 && TotalStar >= 50)
            star = 2;
        if (tTotal < 100 && TotalStar >= 100)
            star = 3;
        if (tTotal < 300 && TotalStar >= 300)
            star = 4;
        if (tTotal < 500 && TotalStar >= 500)
            star = 5;

        if (star > 0)
            GameObject.Find("ADManager").SendMessage("GPGS_Achievement_Submit_Star", star, SendMessageOptions.DontRequireReceiver);
    }
    /// <summary>
    /// Submits only when score beats the stored best; the best is updated first, so the submitted
    /// value equals score.
    /// </summary>
    public void checkPuzzleBestScore(int score)
    {
        if (PuzzleBestScore < score)
        {
            PuzzleBestScore = score;
            GameObject adManager = GameObject.Find("ADManager");
            adManager.SendMessage("GPGS_Leaderboard_Submit_Puzzlemode", PuzzleBestScore, SendMessageOptions.DontRequireReceiver);
        }
    }
    public void checkAcadeBestScore(int score)
    {
        if (AcadeBestScore < score)
        {
            AcadeBestScore = score;

            GameObject adManager = GameObject.Find("ADManager");
            adManager.SendMessage("GPGS_Leaderboard_Submit_Arcademode", AcadeBestScore, SendMessageOptions.DontRequireReceiver);
        }
    }
    /// <summary>
    /// Merges one finished play into the selected stage's line. The star rating from
    /// js_gamePlay.totalShotScore and the given score each replace the stored value only when
    /// higher, the level totals grow by the difference, and the level file is rewritten. TotalStar
    /// is not refreshed here; checkTotalStar does that.
    /// </summary>
    public void setBestScore(int score)
    {
        int stageNumber = int.Parse(jsGameManager.selectedStage);
        int levelNumber = int.Parse(jsGameManager.selectedLevel);

        // item keeps the line as it was before this play; it is compared again at the end to spot
        // a stage that had never been recorded.
        string item = getStageData() as string;
        int star = int.Parse(item.Split(char.Parse("_"))[0]);
        int beforeScore = int.Parse(item.Split(char.Parse("_"))[1]);
        int star1 = int.Parse(item.Split(char.Parse("_"))[2]);
        int star2 = int.Parse(item.Split(char.Parse("_"))[3]);
        int star3 = int.Parse(item.Split(char.Parse("_"))[4]);

        
        // Fewer shots give more stars. A mode other than puzzle or arcade leaves tShotStar at 0,
        // so the stored star is kept.
        int tShotStar = 0;

        //별 클리어 
        if (jsGameManager.selectedMode == "puzzle")
        {
            // Example: puzzle with 25 shots is above 20 but at most 30, so 2 stars; arcade with
            // the same 25 gives 3.
            if (js_gamePlay.totalShotScore <= 20)
                tShotStar = 3;
            else if (js_gamePlay.totalShotScore <= 30)
                tShotStar = 2;
            else
                tShotStar = 1;
        }
        else if (jsGameManager.selectedMode == "arcade")
        {
            if (js_gamePlay.totalShotScore <= 70)
                tShotStar = 3;
            else if (js_gamePlay.totalShotScore <= 90)
                tShotStar = 2;
            else
                tShotStar = 1;
        }
        // A stored star of 0 marks a stage not cleared before, so the level's clear count goes up.
        // When that step takes the count from 99 to nextOpenStarCount (100), nextLevelOpen is sent
        // first. Levels 8 and 101 only count.
        if (star == 0)
        {//첫클리어
            switch (levelNumber)
            {
                case 1:
                    if (stageClear1 < nextOpenStarCount && stageClear1 + 1 >= nextOpenStarCount)
                        manager.SendMessage("nextLevelOpen", null, SendMessageOptions.DontRequireReceiver);
                    stageClear1++;
                    break;
                case 2:
                    if (stageClear2 < nextOpenStarCount && stageClear2 + 1 >= nextOpenStarCount)
                        manager.SendMessage("nextLevelOpen", null, SendMessageOptions.DontRequireReceiver);
                    stageClear2++;
                    break;
                case 3:
                    if (stageClear3 < nextOpenStarCount && stageClear3 + 1 >= nextOpenStarCount)
                        manager.SendMessage("nextLevelOpen", null, SendMessageOptions.DontRequireReceiver);
                    stageClear3++;
                    break;
                case 4:
                    if (stageClear4 < nextOpenStarCount && stageClear4 + 1 >= nextOpenStarCount)
                        manager.SendMessage("nextLevelOpen", null, SendMessageOptions.DontRequireReceiver);
                    stageClear4++;
                    break;
                case 5:
                    if (stageClear5 < nextOpenStarCount && stageClear5 + 1 >= nextOpenStarCount)
                        manager.SendMessage("nextLevelOpen",null, SendMessageOptions.DontRequireReceiver);
                    stageClear5++;
                    break;
                case 6:
                    if (stageClear6 < nextOpenStarCount && stageClear6 + 1 >= nextOpenStarCount)
                        manager.SendMessage("nextLevelOpen", null, SendMessageOptions.DontRequireReceiver);
                    stageClear6++;
                    break;
                case 7:
                    if (stageClear7 < nextOpenStarCount && stageClear7 + 1 >= nextOpenStarCount)
                        manager.SendMessage("nextLevelOpen", null, SendMessageOptions.DontRequireReceiver);
                    stageClear7++;
                    break;
                case 8:
                    stageClear8++;
                    break;
                case 100:
                    if (stageClear100 < nextOpenStarCount && stageClear100 + 1 >= nextOpenStarCount)
                        manager.SendMessage("nextLevelOpen", null, SendMessageOptions.DontRequireReceiver);
                    stageClear100++;
                    break;
                case 101:
                    stageClear101++;
                    break;
                default:
                    break;
            }
        }
        // The star total grows by the gain only: stored 1 and earned 3 adds 2. Otherwise tShotStar
        // takes the stored star, so the written line keeps its best rating.
        if (star < tShotStar)
        {
            switch (levelNumber)
            {
                case 1:
                    stageTotalStar1 += (tShotStar - star);
                    break;
                case 2:
                    stageTotalStar2 += (tShotStar - star);
                    break;
                case 3:
                    stageTotalStar3 += (tShotStar - star);
                    break;
                case 4:
                    stageTotalStar4 += (tShotStar - star);
                    break;
                case 5:
                    stageTotalStar5 += (tShotStar - star);
                    break;
                case 6:
                    stageTotalStar6 += (tShotStar - star);
                    break;
                case 7:
                    stageTotalStar7 += (tShotStar - star);
                    break;
                case 8:
                    stageTotalStar8 += (tShotStar - star);
                    break;
                case 100:
                    stageTotalStar100 += (tShotStar - star);
                    break;
                case 101:
                    stageTotalStar101 += (tShotStar - star);
                    break;
                default:
                    break;
            }
        }
        else
            tShotStar = star;

        // Same rule for score: stored 500 and new 650 adds 150 to the level's score total, while a
        // lower score is replaced by the stored one so the line is never lowered.
        if (beforeScore < score)
        {
            switch (levelNumber)
            {
                case 1:
                    stageTotalScore1 += (score - beforeScore);
                    break;
                case 2:
                    stageTotalScore2 += (score - beforeScore);
                    break;
                case 3:
                    stageTotalScore3 += (score - beforeScore);
                    break;
                case 4:
                    stageTotalScore4 += (score - beforeScore);
                    break;
                case 5:
                    stageTotalScore5 += (score - beforeScore);
                    break;
                case 6:
                    stageTotalScore6 += (score - beforeScore);
                    break;
                case 7:
                    stageTotalScore7 += (score - beforeScore);
                    break;
                case 8:
                    stageTotalScore8 += (score - beforeScore);
                    break;
                case 100:
                    stageTotalScore100 += (score - beforeScore);
                    break;
                case 101:
                    stageTotalScore101 += (score - beforeScore);
                    break;
                default:
                    break;
            }
        }
        else
            score = beforeScore;

        
        // Fields 2–4 are carried over unchanged; only setClear changes them.
        string tReplace = (tShotStar) + "_" + score + "_" + star1 + "_" + star2 + "_" + star3;

        switch (levelNumber)
        {
            case 1:
                stage1[stageNumber - 1] = tReplace;
                break;
            case 2:
                stage2[stageNumber - 1] = tReplace;
                break;
            case 3:
                stage3[stageNumber - 1] = tReplace;
                break;
            case 4:
                stage4[stageNumber - 1] = tReplace;
                break;
            case 5:
                stage5[stageNumber - 1] = tReplace;
                break;
            case 6:
                stage6[stageNumber - 1] = tReplace;
                break;
            case 7:
                stage7[stageNumber - 1] = tReplace;
                break;
            case 8:
                stage8[stageNumber - 1] = tReplace;
                break;
            case 100:
                stage100[stageNumber - 1] = tReplace;
                break;
            case 101:
                stage101[stageNumber - 1] = tReplace;
                break;
            default:
                break;
        }



        // Rewrites the whole level file from the updated array, so the change is on disk before
        // the checks below.
        reSaveStageData(levelNumber);



        
        // item still holds the pre-play line, so these blocks act only when an all-zero stage is
        // recorded for the first time: level 1 stages 10, 50 and 99, and level 2 stages 50 and 99.
        // Each writes getReview.txt with a single "0" line when review.txt is absent.
        if (item == "0_0_0_0_0" && levelNumber == 1 && stageNumber==10)
        {
            if(!File.Exists(fileName + "/review.txt"))
            {
                Debug.Log("댓글유도");
                StreamWriter sw = new StreamWriter(fileName + "/getReview.txt");
                sw.WriteLine("0");
                sw.Flush();
                sw.Close();
            }
            
        }
        if (item == "0_0_0_0_0" && levelNumber == 1 && stageNumber == 50)
        {
            if (!File.Exists(fileName + "/review.txt"))
            {
                Debug.Log("댓글유도");
                StreamWriter sw = new StreamWriter(fileName + "/getReview.txt");
                sw.WriteLine("0");
                sw.Flush();
                sw.Close();
            }

        }
        if (item == "0_0_0_0_0" && levelNumber == 1 && stageNumber == 99)
        {
            if (!File.Exists(fileName + "/review.txt"))
            {
                Debug.Log("댓글유도");
                StreamWriter sw = new StreamWriter(fileName + "/getReview.txt");
                sw.WriteLine("0");
                sw.Flush();
                sw.Close();
            }

        }
        if (item == "0_0_0_0_0" && levelNumber == 2 && stageNumber == 50)
        {
            if (!File.Exists(fileName + "/review.txt"))
            {
                Debug.Log("댓글유도");
                StreamWriter sw = new StreamWriter(fileName + "/getReview.txt");
                sw.WriteLine("0");
                sw.Flush();
                sw.Close();
            }

        }
        if (item == "0_0_0_0_0" && levelNumber == 2 && stageNumber == 99)
        {
            if (!File.Exists(fileName + "/review.txt"))
            {
                Debug.Log("댓글유도");
                StreamWriter sw = new StreamWriter(fileName + "/getReview.txt");
                sw.WriteLine("0");
                sw.Flush();
                sw.Close();
            }

        }
    }
    
    /// <summary>
    /// Records a clear with clearStar 1–3: sets that flag field to 1 and makes clearStar the stored
    /// star, but saves only when clearStar is not below the stored star. The stored score,
    /// stageTotalStar and stageClear are left as they are, and the method ends with checkTotalStar,
    /// which rebuilds TotalStar from those totals.
    /// </summary>
    public void setClear(int clearStar)
    {
        int stageNumber = int.Parse(jsGameManager.selectedStage);
        int levelNumber = int.Parse(jsGameManager.selectedLevel);

        string item = getStageData() as string;
        int star = int.Parse(item.Split(char.Parse("_"))[0]);
        int tempStar = star;
        int oldscore = int.Parse(item.Split(char.Parse("_"))[1]);
        int star1 = int.Parse(item.Split(char.Parse("_"))[2]);
        int star2 = int.Parse(item.Split(char.Parse("_"))[3]);
        int star3 = int.Parse(item.Split(char.Parse("_"))[4]);

        if (clearStar == 1)
            star1 = 1;
        else if (clearStar == 2)
            star2 = 1;
        else if (clearStar == 3)
            star3 = 1;

        star = clearStar;

        // The stage-count achievement is submitted on every call, whether or not the line ends up
        // saved.
        if (jsGameManager.selectedMode == "puzzle")
            checkTotalPuzzleStage();
        else if (jsGameManager.selectedMode == "arcade")
            checkTotalAcadeStage();



        //별 클리어 저장
        if (tempStar <= star)
        {
            // Example: stored "1_800_1_0_0" with clearStar 3 becomes "3_800_1_0_1"; stored
            // "3_800_0_0_1" with clearStar 2 is left as it was, flag included.
            string tReplace = star + "_" + oldscore + "_" + star1 + "_" + star2 + "_" + star3;

            switch (levelNumber)
            {
                case 1:
                    stage1[stageNumber - 1] = tReplace;
                    break;
                case 2:
                    stage2[stageNumber - 1] =  tReplace;
                    break;
                case 3:
                    stage3[stageNumber - 1] = tReplace;
                    break;
                case 4:
                    stage4[stageNumber - 1] =  tReplace;
                    break;
                case 5:
                    stage5[stageNumber - 1] = tReplace;
                    break;
                case 6:
                    stage6[stageNumber - 1] = tReplace;
                    break;
                case 7:
                    stage7[stageNumber - 1] = tReplace;
                    break;
                case 8:
                    stage8[stageNumber - 1] = tReplace;
                    break;
                case 100:
                    stage100[stageNumber - 1] = tReplace;
                    break;
                case 101:
                    stage101[stageNumber - 1] = tReplace;
                    break;
                default:
                    break;
            }
            // Persists the updated level at once, the same way setBestScore does.
            reSaveStageData(levelNumber);
        }
        // Runs even when nothing was saved, comparing the previous TotalStar with the current star
        // totals.
        checkTotalStar();
    }
    /// <summary>
    /// Stores init in the static moregameLoading; nothing in this class reads it back.
    /// </summary>
    public void MoreLoader(int init)
    {
        moregameLoading = init;
    }

    /// <summary>
    /// Sets fileName per platform: Android uses persistentDataPath, any platform other than iOS or
    /// Android uses dataPath, and iOS builds a Documents path from dataPath.
    /// </summary>
    public void Main()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            
            fileName = Application.dataPath;

            // Keeps the first four segments of dataPath and adds Documents: "/a/b/c/d/e/f" splits
            // on "/" into "" then a through f, so indices 1–4 give "/a/b/c/d/Documents". dataPath
            // needs at least four segments or the indexing throws.
            fileName = "/" + fileName.Split(char.Parse("/"))[1] + "/" + fileName.Split(char.Parse("/"))[2] + "/" + fileName.Split(char.Parse("/"))[3] + "/" + fileName.Split(char.Parse("/"))[4] +
                       "/Documents";
            Debug.Log("IOS fileName = " + fileName);

        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            fileName = Application.persistentDataPath;
        }
        else
        {
            fileName = Application.dataPath;
        }
    }
}
