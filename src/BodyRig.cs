/*
 * Fits a rigged character's skeleton to body measurements held on the HumanInfo singleton and
 * reports the results through AndroidLibraryBridge. Start caches the skinned mesh and the Adjust
 * and CalculateBodyDate components, and the coroutines below rely on them. InitializeBody resets
 * bone scales and starts MeasureAdjust. MeasureAdjust sets the overall height, then runs one
 * feedback loop per body region: each loop nudges one bone's scale, re-measures with
 * RecordBodyData and waits, until the measured value is close to its target. ModificationAdjust
 * does the same for a single named region on request. After fitting, CreatBonesJsonStr serializes
 * every bone's pose to JSON and sends it, and LookOverAdjust applies that JSON back onto the
 * bones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;
using System.Reflection;
using DevelopEngine;

public class BodyRig : MonoBehaviour
{

       /// <summary>
       /// Maps each public field name of HumanDNA to the child transform of the same name. It is
       /// filled once in Start. MeasureAdjust reads lCollar from it, so lCollar must be a HumanDNA
       /// field or that lookup throws.
       /// </summary>
       Dictionary<string, Transform> boneTransfrom = new Dictionary<string, Transform>();


       CalculateBodyDate calculateBodyDate;
       Adjust adjust;

       /// <summary>
       /// Holds the return value of the latest Adjust.SetScale or SetBoneScale call. Any adjustment
       /// loop stops once it is true, and each loop assigns it before its condition is tested.
       /// </summary>
       bool finish = false;
                    

       /// <summary>
       /// The mesh whose bones are reset, serialized and restored. It is found by a name built from
       /// the sex in HumanInfo, for example M3DFemale_LOD0.
       /// </summary>
       public SkinnedMeshRenderer skin;

       /// <summary>
       /// Set in MeasureAdjust from the GameObject whose name is the sex string.
       /// </summary>
       UserSize userSize;

       float headWide;

       /// <summary>
       /// The last JSON string built by CreatBonesJsonStr.
       /// </summary>
       string josnBone;

       /// <summary>
       /// Values that ModificationAdjust gathers and sends as one float array. It is cleared at the
       /// start of each call, so values from an earlier call are not carried over.
       /// </summary>
       List<float> size = new List<float>();
       public int NUM;
       /// <summary>
       /// Must run before any coroutine below starts, because they use skin, adjust and
       /// calculateBodyDate. The bone map is built by reflection over HumanDNA's public fields, so
       /// each new field there adds a lookup for a child transform with that name.
       /// </summary>
       private void Start()
       {
           skin = Global.FindChild<SkinnedMeshRenderer>(transform, "M3D" + MonoSingleton<HumanInfo>.Instance.sex + "_LOD0");
           adjust = GetComponent<Adjust>();
           calculateBodyDate = GetComponent<CalculateBodyDate>();

           foreach (var item in typeof(HumanDNA).GetFields())
           {
               boneTransfrom.Add(item.Name, Global.FindChild<Transform>(transform, item.Name));
           }


       }


       /// <summary>
       /// Resets bones, waits 0.05 s so the reset is in place before RecordBodyData measures, then
       /// starts MeasureAdjust as its own coroutine. This coroutine ends without waiting for
       /// MeasureAdjust to finish.
       /// </summary>
       public IEnumerator InitializeBody()
       {
           foreach (var item in skin.bones)
           {
               // RootPosition carries the overall height scale, so it is left as it is here;
               // MeasureAdjust sets it again.
               if (item.name != "RootPosition")
               {
                   item.transform.localScale = Vector3.one;
               }                
               // Runs after the reset above for the same bone, so a female pelvis ends at (1,
               // 0.95, 1) rather than at one.
               if (MonoSingleton<HumanInfo>.Instance.sex == "Female"&&item.name=="pelvis")
               {
                  item.transform.localScale = new Vector3(1, 0.95f, 1);
               }
           }

           yield return new WaitForSeconds(0.05f);
           calculateBodyDate.RecordBodyData();
           StartCoroutine(MeasureAdjust());
       }

     



       /// <summary>
       /// Returns at once if either component is missing. MeasureAdjust takes its targets from
       /// HumanInfo, not from the height and weight passed here.
       /// </summary>
       public IEnumerator WeightAdjust( float hight, float weight)
       {
           if (adjust == null || calculateBodyDate == null)
           {
               yield break;
           }
           calculateBodyDate.RecordBodyData();
           StartCoroutine(MeasureAdjust());
       }

       /// <summary>
       /// Scales only RootPosition from the passed height and skips the per-region loops. Example:
       /// hight 1870 for Female gives 1870 / 1700 = 1.1; for any other sex string it gives 1870 /
       /// 1750, about 1.069.
       /// </summary>
       public IEnumerator OnlyWeightAdjust(float hight, float weight)
       {
           float hightScale = MonoSingleton<HumanInfo>.Instance.sex == "Female" ? hight / 1700 : hight / 1750;



           // Reloads the component when it is missing, because SetScale is called on it straight
           // after.
           if (adjust == null)
           {
               adjust = GetComponent<Adjust>();
           }
           adjust.SetScale("RootPosition", hightScale);

           // Height and weight come from HumanInfo rather than from the parameters, and every
           // other slot is zero. The whole array is wrapped in object[] so it travels as the
           // single argument of the Java AddSizeInfo call.
           float[] Parms = { MonoSingleton<HumanInfo>.Instance.hight, MonoSingleton<HumanInfo>.Instance.weight, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f };
           AndroidJavaObject jav = new AndroidJavaObject("com.national.noruler.InfoUnity");
           jav.Call("AddSizeInfo", new object[] { Parms });
         

           // Sends the bone JSON and then the search flag, the same closing order MeasureAdjust
           // uses.
           CreatBonesJsonStr();
           IsSearch();
           yield return null;
       }

        //身体的数据
       public IEnumerator  MeasureAdjust()
       {
           // Height comes first. For Male, a HumanInfo height of 1750 gives a RootPosition scale
           // of 1.0 and 1925 gives 1.1. Any other sex string divides by 1700 instead.
           if (MonoSingleton<HumanInfo>.Instance.sex == "Male")
           {
               adjust.SetScale("RootPosition", MonoSingleton<HumanInfo>.Instance.hight / 1750f);
           }
           else
           {
               adjust.SetScale("RootPosition", MonoSingleton<HumanInfo>.Instance.hight / 1700f);
           }
          

           if (adjust == null)
           {
               adjust = GetComponent<Adjust>();
           }
           MyDebug.Add("调整身体开始", string.Empty);

           // If no GameObject has the sex string as its name, or it has no UserSize, the exception
           // ends the coroutine here. No region is fitted and nothing is sent.
           try
           {
                userSize = GameObject.Find(MonoSingleton<HumanInfo>.Instance.sex).GetComponent<UserSize>();
                userSize.SizeSelect(MonoSingleton<HumanInfo>.Instance.hight, MonoSingleton<HumanInfo>.Instance.weight);
           }
           catch (Exception e)
           {
               yield break;
           }

           // The baseline measurement is taken one second after SizeSelect, and the first pass of
           // every loop below reads bodyData from it.
           yield return new WaitForSeconds(1);
           calculateBodyDate.RecordBodyData();
           // Counts the passes of the current region loop. It is reset to 0 before each region.
           int index = 0;

           //调整肩宽
           float shoulderScale;
           // Every region loop follows the same pattern. The error is the target minus the last
           // measurement, the bone scale grows by the error times a gain, the body is re-measured,
           // and the loop waits 0.05 s. Example: a target of 400 with a measurement of 380 gives
           // an error of 20 and a step of 20 × 0.0002 = 0.004 on the lCollar x scale.
           do
           {
               index++;
               // The error uses bodyData recorded on the previous pass, or the baseline on the
               // first pass. It is not measured after this pass's change.
               shoulderScale = MonoSingleton<HumanInfo>.Instance.shoulderWide - calculateBodyDate.bodyData["shoulderWide"];
               finish = adjust.SetScale("lCollar",adjust.boneTransfrom["lCollar"].localScale.x+ shoulderScale * 0.0002f);              
               // lShldrBend copies the lCollar x scale just set, read through this class's map, so
               // both bones widen together.
               adjust.SetScale("lShldrBend", boneTransfrom["lCollar"].localScale.x);
               // Keeps the reading from before this pass's re-measure, so the stall test below
               // sees how much one pass changed the value.
               float temp = calculateBodyDate.bodyData["shoulderWide"];
               calculateBodyDate.RecordBodyData();
               yield return  new WaitForSeconds(0.05f);             
               // The stall exit needs both conditions. Because index must exceed 15, it can fire
               // no earlier than the 16th pass, and only when one pass moved the measurement by
               // 0.1 or less.
               if(Mathf.Abs(calculateBodyDate.bodyData["shoulderWide"]-temp)<=0.1&&index>15)
               {
                   break;
               }
           } while (Mathf.Abs(shoulderScale) >= 5 && finish == false);        
           index = 0;
       
           
           //调整胸围
           float chestScale;
           // Chest compares breastLength with the measured chestLength. It uses a larger gain,
           // 0.0005 on the chest x scale, and a tighter stall threshold of 0.01. A gap of 10 gives
           // a step of 0.005.
           do
           {
               index ++;
               //调整胸
               chestScale = MonoSingleton<HumanInfo>.Instance.breastLength - calculateBodyDate.bodyData["chestLength"];
               finish = adjust.SetScale("chest", adjust.boneTransfrom["chest"].localScale.x + chestScale * 0.0005f);
               float temp = calculateBodyDate.bodyData["chestLength"];
               calculateBodyDate.RecordBodyData();
               yield return  new WaitForSeconds(0.05f);
               if (Mathf.Abs(calculateBodyDate.bodyData["chestLength"] - temp) <=0.01&&index>15)
               {
                   break;
               }
               
           } while (Mathf.Abs(chestScale)>= 5 && finish == false);

           index = 0;
           float BreastScale;
           // Drives the lPectoral z scale so that the measured chestWide approaches HumanInfo's
           // bellyWide.
           do
           {
               index++;
               BreastScale = MonoSingleton<HumanInfo>.Instance.bellyWide - calculateBodyDate.bodyData["chestWide"];   //胸
               finish = adjust.SetScale("lPectoral",adjust.boneTransfrom["lPectoral"].localScale.z + BreastScale * 0.0002f);
               float temp = calculateBodyDate.bodyData["chestWide"];
               calculateBodyDate.RecordBodyData();
               yield return  new WaitForSeconds(0.05f);
               if (Mathf.Abs(calculateBodyDate.bodyData["chestWide"] - temp) <= 0.1&&index>15)
               {
                   break;
               }
           } while (Mathf.Abs(BreastScale)>= 5&&finish==false);
               index = 0;
               float waiseScale;
               // Drives the waist z scale so that the measured abdomenLength approaches
               // waistLength.
               do
           {
               index++;
               waiseScale = MonoSingleton<HumanInfo>.Instance.waistLength - calculateBodyDate.bodyData["abdomenLength"];
               finish = adjust.SetScale("waist",adjust.boneTransfrom["waist"].localScale.z + waiseScale * 0.0002f);
               print(finish);
               
               float temp = calculateBodyDate.bodyData["abdomenLength"];
               calculateBodyDate.RecordBodyData();
               yield return  new WaitForSeconds(0.05f);
               if (Mathf.Abs(calculateBodyDate.bodyData["abdomenLength"] - temp) <= 0.1&&index>15)
               {
                   break;
               }
           } while (Mathf.Abs(waiseScale)>= 5&&finish==false);


           index = 0;
           float hip;
           // Drives the pelvis x scale toward gluteusLength as measured by hipLength.
           do
           {
               index++;
               hip = MonoSingleton<HumanInfo>.Instance.gluteusLength - calculateBodyDate.bodyData["hipLength"];
               finish = adjust.SetScale("pelvis", adjust.boneTransfrom["pelvis"].localScale.x + hip * 0.0002f);
               // For Female, straddle copies the new pelvis x scale on each pass so it follows the
               // hip.
               if (MonoSingleton<HumanInfo>.Instance.sex == "Female")
               {
                   adjust.SetScale("straddle", adjust.boneTransfrom["pelvis"].localScale.x);
               }
               float temp = calculateBodyDate.bodyData["hipLength"];
               calculateBodyDate.RecordBodyData();
               yield return  new WaitForSeconds(0.05f);
               if (Mathf.Abs(calculateBodyDate.bodyData["hipLength"] - temp) <= 0.1&&index>15)
               {
                   break;
               }

           } while (Mathf.Abs(hip)>= 5 && finish == false);



           index = 0;
           float gluteus;
           // Drives the lGluteus x scale so that the measured hipWide approaches gluteusWide.
           do
           {
               index++;
               //调整臀部宽
               gluteus = MonoSingleton<HumanInfo>.Instance.gluteusWide - calculateBodyDate.bodyData["hipWide"];
               finish = adjust.SetScale("lGluteus", adjust.boneTransfrom["lGluteus"].localScale.x +  gluteus * 0.0002f);
               float temp = calculateBodyDate.bodyData["hipWide"];
               calculateBodyDate.RecordBodyData();
               yield return  new WaitForSeconds(0.05f);
               if (Mathf.Abs(calculateBodyDate.bodyData["hipWide"] - temp) <= 0.1&&index>15)
               {
                   break;
               }

           } while (Mathf.Abs(gluteus)>= 5 && finish == false);
           index = 0;
           float thighScale;
           // Unlike the loops above, this loop reads its base value from adjust.boneScale instead
           // of a transform's localScale.
           do
           {
               index++;
               thighScale = MonoSingleton<HumanInfo>.Instance.thighLength - calculateBodyDate.bodyData["thighLength"];
               finish = adjust.SetScale("lThighBend", adjust.boneScale["lThighBend"] + thighScale * 0.0002f);
               float temp = calculateBodyDate.bodyData["thighLength"];

               calculateBodyDate.RecordBodyData();
               yield return  new WaitForSeconds(0.05f);
               if (Mathf.Abs(calculateBodyDate.bodyData["thighLength"] - temp) <= 0.1&&index>15)
               {
                   break;
               }
           } while (Mathf.Abs(thighScale)>= 5 && finish == false);

           foreach (var item in calculateBodyDate.bodyData.Keys)
           {
               print(item + ":" + calculateBodyDate.bodyData[item]);
           }
           // Each key named here must exist in bodyData, or the indexer throws before anything is
           // sent.
           Debug.LogFormat("肩宽：{0}，胸围：{1}，腰围：{2}，臀围：{3}，腿围：{4}", calculateBodyDate.bodyData["shoulderWide"], calculateBodyDate.bodyData["chestStandard"], calculateBodyDate.bodyData["abdomenStandard"], calculateBodyDate.bodyData["hipStandard"], calculateBodyDate.bodyData["thighStandard"]);

    

           // After logging, the closing order is: send the final measurements, then the bone JSON,
           // then the search flag, then run GC.Collect.
           MyDebug.Add("调整身体结束", string.Empty);
           AddSizeInfo();
           CreatBonesJsonStr();
           IsSearch();
            
           GC.Collect();
           yield break;
       }

       /// <summary>
       /// Restores each skin bone's local position, rotation from Euler angles, and local scale
       /// from JSON in the shape CreatBonesJsonStr writes, including its Rotaion key spelling. Each
       /// value is read back through ToString and float.Parse.
       /// </summary>
       public void LookOverAdjust(string boneJsonData)
       {
           MyDebug.Add("查看快速设置", string.Empty);          

           // Any failure is swallowed: invalid JSON, a bone name missing from the JSON, or an
           // unparsable number. Bones set before the failure keep their new values, and later
           // bones are left as they were.
           try
           {
               JsonData jd = JsonMapper.ToObject(boneJsonData);
               JsonData bones = jd["bones"];
               foreach (var item in skin.bones)
               {

                   item.transform.localPosition = new Vector3(float.Parse(bones[item.name]["Position"]["x"].ToString()), float.Parse(bones[item.name]["Position"]["y"].ToString()), float.Parse(bones[item.name]["Position"]["z"].ToString()));
                   item.transform.localRotation = Quaternion.Euler(new Vector3(float.Parse(bones[item.name]["Rotaion"]["x"].ToString()), float.Parse(bones[item.name]["Rotaion"]["y"].ToString()), float.Parse(bones[item.name]["Rotaion"]["z"].ToString())));
                   item.transform.localScale = new Vector3(float.Parse(bones[item.name]["Scale"]["x"].ToString()), float.Parse(bones[item.name]["Scale"]["y"].ToString()), float.Parse(bones[item.name]["Scale"]["z"].ToString()));

               }
           }
           catch (Exception e)
           {

           }
       }

       /// <summary>
       /// Expects a message such as chest_950. The first piece before an underscore names the
       /// region, and the second piece is parsed as the target. A message without an underscore
       /// throws at str[1] before any coroutine starts.
       /// </summary>
       public void SingleBoneAdjust(string msg)
       {
           string[] str = msg.Split('_');

           StartCoroutine(ModificationAdjust(str[0], float.Parse(str[1])));
       }

     
       /// <summary>
       /// Fits one named region to a target, then sends the gathered size values and the bone JSON.
       /// Unlike MeasureAdjust, scale accumulates in a local variable, each pass waits before it
       /// re-measures, and there is no pass counter. A loop ends only when its error falls below
       /// the threshold or SetBoneScale returns true.
       /// </summary>
       public IEnumerator ModificationAdjust(string name, float number)
       {
           size.Clear();
           // The rename happens before the switch, so a request for abdomen runs the waist case.
           if (name == "abdomen")
           {
               name = "waist";
           }
           // Only lCollar starts from this 1. The other cases replace it with the bone's current
           // boneScale clamped to a range set for that case.
           float scale = 1;
           // Baseline reading for the first error of whichever loop runs.
           calculateBodyDate.RecordBodyData();
           if (name == "RootPosition")
           {
               // Skips all loops. Example: 1890 / 1800 gives 1.05. Because no case runs, size
               // stays empty.
               adjust.SetBoneScale(name, number / 1800);

           }
           else
           {
               float girth;
               switch (name)
               {
                   // Loops until shoulderWide is within 1 of the target. Example: a target of 420
                   // against a measurement of 400 gives scale 1 + 20 × 0.0002 = 1.004 on the first
                   // pass.
                   case "lCollar":
                       do
                       {
                           girth = number - calculateBodyDate.bodyData["shoulderWide"];                         
                           finish = adjust.SetBoneScale(name, scale += girth * 0.0002f);
                           yield return new WaitForSeconds(0.05f);
                           calculateBodyDate.RecordBodyData();
                           print(calculateBodyDate.bodyData["shoulderWide"]);
                       }
                       while (Mathf.Abs(girth) >= 1 && finish == false);
                       // Records a leading code 6, the target, the final bone scale, and then the
                       // three chest readings.
                       size.Add(6);
                       size.Add(number);
                       size.Add(adjust.boneScale[name]);
                       size.Add(calculateBodyDate.bodyData["chestStandard"]);
                       size.Add(calculateBodyDate.bodyData["chest1"]);
                       size.Add(calculateBodyDate.bodyData["chest2"]);
                       break;
                   case "abdomenLower":
                       // The start scale is clamped to 0.85–1.2 and the target to 300–600, so 250
                       // becomes 300. The error is taken against the shoulderWide measurement.
                       scale = Mathf.Clamp(adjust.boneScale[name], 0.85f, 1.2f);
                       number = Mathf.Clamp(number, 300, 600);
                       do
                       {
                           girth = number - calculateBodyDate.bodyData["shoulderWide"];                           
                           finish = adjust.SetBoneScale(name, scale += girth * 0.0002f);

                           yield return new WaitForSeconds(0.05f);
                           calculateBodyDate.RecordBodyData();
                           print(calculateBodyDate.bodyData["shoulderWide"]);
                       }
                       while (Mathf.Abs(girth) >= 1 && finish == false);
                       size.Add(6);
                       size.Add(number);
                       size.Add(adjust.boneScale[name]);
                       size.Add(calculateBodyDate.bodyData["chestStandard"]);
                       size.Add(calculateBodyDate.bodyData["chest1"]);
                       size.Add(calculateBodyDate.bodyData["chest2"]);
                       break;
                   case "lPectoral":
                       // The start scale is clamped to 0.75–1.2 and the target to 600–1300, so
                       // 1400 becomes 1300. The error is taken against chestStandard with a gain
                       // of 0.0001.
                       scale = Mathf.Clamp(adjust.boneScale[name], 0.75f, 1.2f);
                       number = Mathf.Clamp(number, 600, 1300);
                       do
                       {
                           girth = number - calculateBodyDate.bodyData["chestStandard"];                           
                           finish = adjust.SetBoneScale(name, scale += girth * 0.0001f);
                           yield return new WaitForSeconds(0.05f);
                           calculateBodyDate.RecordBodyData();
                       }
                       while (Mathf.Abs(girth) >= 5 && finish == false);

                       size.Add(5);
                       size.Add(number);
                       // The two shifted readings are added only when the target minus the last
                       // error differs by more than 20. Example: a target of 950 with a final
                       // error of 3 gives 947, so both are added, each raised by 3. Without them
                       // the list holds three entries instead of five.
                       if (Mathf.Abs(number - girth) > 20)
                       {
                           size.Add(calculateBodyDate.bodyData["chest1"] + girth);
                           size.Add(calculateBodyDate.bodyData["chest2"] + girth);
                       }
                       size.Add(adjust.boneScale[name]);
                       break;
                   case "chest":
                       // Same clamps, gain and threshold as lPectoral, but scales the chest bone.
                       scale = Mathf.Clamp(adjust.boneScale[name], 0.75f, 1.2f);
                       number = Mathf.Clamp(number, 600, 1300);
                       do
                       {
                           girth = number - calculateBodyDate.bodyData["chestStandard"];                          
                           finish = adjust.SetBoneScale(name, scale+=girth*0.0001f);
                           yield return new WaitForSeconds(0.05f);
                           calculateBodyDate.RecordBodyData();
                       }
                       while (Mathf.Abs(girth) >= 5 && finish == false);

                       size.Add(5);
                       size.Add(number);
                       if (Mathf.Abs(number - girth) > 20)
                       {
                           size.Add(calculateBodyDate.bodyData["chest1"] + girth);
                           size.Add(calculateBodyDate.bodyData["chest2"] + girth);
                       }
                       size.Add(adjust.boneScale[name]);
                       break;
                   case "waist":
                       // The start scale is clamped to 0.9–1.3 and the target to 400–1200. The
                       // error is taken against waistStandard.
                       scale = Mathf.Clamp(adjust.boneScale[name], 0.9f, 1.3f);
                       number = Mathf.Clamp(number, 400, 1200);
                       do
                       {
                           girth = number - calculateBodyDate.bodyData["waistStandard"];                          
                           finish = adjust.SetBoneScale(name, scale += girth * 0.0001f);
                           // Each pass also resets straddle and underChest from the waist scale.
                           // For Female they use its z scale minus 0.2 and minus 0.1, so a z of
                           // 1.05 gives 0.85 and 0.95. Otherwise both use its x scale minus 0.1.
                           if (MonoSingleton<HumanInfo>.Instance.sex == "Female")
                           {
                               adjust.SetScale("straddle", adjust.boneTransfrom["waist"].localScale.z - 0.2f);

                               adjust.SetScale("underChest", adjust.boneTransfrom["waist"].localScale.z - 0.1f);
                           }
                           else
                           {
                               adjust.SetScale("straddle", adjust.boneTransfrom["waist"].localScale.x - 0.1f);
                               adjust.SetScale("underChest", adjust.boneTransfrom["waist"].localScale.x - 0.1f);
                           }

                           yield return new WaitForSeconds(0.05f);
                           calculateBodyDate.RecordBodyData();
                       }
                       while (Mathf.Abs(girth) >= 5 && finish == false);
                       // Records a leading code 8, the target, the optional two shifted waist
                       // readings, and the waist scale. It then adds the three abdomen readings so
                       // both girths are reported together.
                       size.Add(8);
                       size.Add(number);
                       if (Mathf.Abs(number - girth) > 20)
                       {
                           size.Add(calculateBodyDate.bodyData["waist1"] + girth);
                           size.Add(calculateBodyDate.bodyData["waist2"] + girth);
                       }
                       size.Add(adjust.boneScale[name]);
                       size.Add(calculateBodyDate.bodyData["abdomenStandard"]);
                       size.Add(calculateBodyDate.bodyData["abdomen1"]);
                       size.Add(calculateBodyDate.bodyData["abdomen2"]);
                       break;
                   case "abdomen":
                       // Reads and writes the waist bone's scale, aiming 10 below the target
                       // against abdomenStandard. A target of 800 aims at 790.
                       scale = Mathf.Clamp(adjust.boneScale["waist"], 0.9f, 1.3f);
                       number = Mathf.Clamp(number, 400, 1200);

                       do
                       {
                           girth = number-10 - calculateBodyDate.bodyData["abdomenStandard"];                        
                           finish = adjust.SetBoneScale("waist", scale += girth * 0.0001f);

                           yield return new WaitForSeconds(0.05f);
                           calculateBodyDate.RecordBodyData();
                       }
                       while (Mathf.Abs(girth) >= 5 && finish == false);
                       size.Add(8);
                       size.Add(number);
                       if (Mathf.Abs(number - girth) > 20)
                       {
                           size.Add(calculateBodyDate.bodyData["abdomen1"] + girth);
                           size.Add(calculateBodyDate.bodyData["abdomen2"] + girth);
                       }
                       size.Add(adjust.boneScale["waist"]);
                       size.Add(calculateBodyDate.bodyData["waistStandard"]);
                       size.Add(calculateBodyDate.bodyData["waist1"]);
                       size.Add(calculateBodyDate.bodyData["waist2"]);
                       break;
                   case "lGluteus":
                       // The start scale is clamped to 0–3, and the target is not clamped. Its
                       // gain of 0.001 is ten times that of the girth cases above, so an error of
                       // 20 moves the scale by 0.02 per pass.
                       scale = Mathf.Clamp(adjust.boneScale[name], 0, 3);
                       do
                       {
                           girth = number - calculateBodyDate.bodyData["hipStandard"];
                           finish = adjust.SetBoneScale(name, scale += girth * 0.001f);
                           yield return new WaitForSeconds(0.05f);
                           calculateBodyDate.RecordBodyData();
                       }
                       while (Mathf.Abs(girth) >= 5 && finish == false);

                       size.Add(5);
                       size.Add(number);
                       if (Mathf.Abs(number - girth) > 20)
                       {
                           size.Add(calculateBodyDate.bodyData["hip1"] + girth);
                           size.Add(calculateBodyDate.bodyData["hip2"] + girth);
                       }
                       size.Add(adjust.boneScale[name]);                     
                       break;
                   case "lThighBend":
                       // The start scale is clamped to 0.95–1.15, and the error is taken against
                       // thighStandard.
                       scale = Mathf.Clamp(adjust.boneScale[name], 0.95f, 1.15f);
                       do
                       {
                           girth = number - calculateBodyDate.bodyData["thighStandard"];                         
                           finish = adjust.SetBoneScale(name, scale += girth * 0.0001f);

                           yield return new WaitForSeconds(0.05f);
                           calculateBodyDate.RecordBodyData();
                       }
                       while (Mathf.Abs(girth) >= 5 && finish == false);

                       size.Add(5);
                       size.Add(number);
                       if (Mathf.Abs(number - girth) > 20)
                       {
                           size.Add(calculateBodyDate.bodyData["thigh1"] + girth);
                           // The second thigh reading is lowered by 30 before the error is added.
                           size.Add(calculateBodyDate.bodyData["thigh2"] -30 + girth);
                       }
                       size.Add(adjust.boneScale[name]);                      
                       break;
                   case "lShldrTwist":
                       // The start scale is clamped to 0.5–1.5. The loop runs until armlength is
                       // within 1 of the target, and it reports three entries: code 3, the target
                       // and the scale.
                       scale = Mathf.Clamp(adjust.boneScale[name], 0.5f, 1.5f);
                       do
                       {
                           girth = number - calculateBodyDate.bodyData["armlength"];                      
                           finish = adjust.SetBoneScale(name, scale += girth * 0.0001f);


                           yield return new WaitForSeconds(0.05f);
                           print(calculateBodyDate.bodyData["armlength"]);
                           calculateBodyDate.RecordBodyData();
                       }
                       while (Mathf.Abs(girth) >= 1 && finish == false);
                       size.Add(3);
                       size.Add(number);
                       size.Add(adjust.boneScale[name]);
                       break;
                   case "lThighTwist":
                       // The start scale is clamped to 0.85–1.2 against legLength. The reported
                       // scale is the transform's local y scale rather than the boneScale entry.
                       scale = Mathf.Clamp(adjust.boneScale[name], 0.85f, 1.2f);
                       do
                       {
                           girth = number - calculateBodyDate.bodyData["legLength"];
                           finish = adjust.SetBoneScale(name, scale += girth * 0.0001f);
                           yield return new WaitForSeconds(0.05f);
                           print(calculateBodyDate.bodyData["legLength"]);
                           calculateBodyDate.RecordBodyData();
                       }
                       while (Mathf.Abs(girth) >= 1 && finish == false);
                       size.Add(3);
                       size.Add(number);
                       size.Add(adjust.boneTransfrom[name].localScale.y);
                       break;

               }

               GC.Collect();
           }

           // For RootPosition, or for a name that matches no case, the list is still empty after
           // the Clear, and an empty array is sent.
           MonoSingleton<AndroidLibraryBridge>.Instance.UpdateSizeInfo(size.ToArray());

      
           // This path sends the bone JSON but does not send the search flag.
           CreatBonesJsonStr();
           
       }

       /// <summary>
       /// Sends true through the bridge. MeasureAdjust and OnlyWeightAdjust call it after they send
       /// the bone JSON.
       /// </summary>
       public void IsSearch()
       {
           MonoSingleton<AndroidLibraryBridge>.Instance.SendBool(true);
       }

       /// <summary>
       /// Packs height and weight from HumanInfo, then measured values truncated by the int casts,
       /// so 412.8 becomes 412. neck is taken from HumanInfo rather than measured. For Female,
       /// abdomenStandard is reported 30 higher, so 780.6 becomes 810. Every key must be in
       /// bodyData, or the indexer throws and nothing is sent.
       /// </summary>
       public void AddSizeInfo()
       {
           float[] sizes = { MonoSingleton<HumanInfo>.Instance.hight, MonoSingleton<HumanInfo>.Instance.weight, (int)calculateBodyDate.bodyData["shoulderWide"],
                          MonoSingleton<HumanInfo>.Instance.neck,
                           (int)calculateBodyDate.bodyData["armlength"], (int)calculateBodyDate.bodyData["chest1"],
                           (int)calculateBodyDate.bodyData["chestStandard"],(int)calculateBodyDate.bodyData["chest2"],
                           (int)calculateBodyDate.bodyData["abdomen1"],
                        MonoSingleton<HumanInfo>.Instance.sex=="Female"? (int)calculateBodyDate.bodyData["abdomenStandard"]+30: (int)calculateBodyDate.bodyData["abdomenStandard"],
                           (int)calculateBodyDate.bodyData["abdomen2"],(int)calculateBodyDate.bodyData["waist1"],
                           (int)calculateBodyDate.bodyData["waistStandard"], (int)calculateBodyDate.bodyData["waist2"],
                           (int)calculateBodyDate.bodyData["hip1"], (int)calculateBodyDate.bodyData["hipStandard"],
                           (int)calculateBodyDate.bodyData["hip2"], (int)calculateBodyDate.bodyData["thighStandard"],
                           (int)calculateBodyDate.bodyData["thigh1"], (int)calculateBodyDate.bodyData["thigh2"],
                           (int)calculateBodyDate.bodyData["arm1"], (int)calculateBodyDate.bodyData["armStandard"],
                           (int)calculateBodyDate.bodyData["arm2"], (int)calculateBodyDate.bodyData["legLength"]
            };

           MonoSingleton<AndroidLibraryBridge>.Instance.SendBodySize(sizes);
       }

       #region 快速设置

       

       /// <summary>
       /// Writes each skin bone under bones, keyed by bone name, with Position, Rotaion and Scale
       /// objects holding x, y and z. Rotation is stored as Euler angles, which Quaternion.Euler in
       /// LookOverAdjust turns back into the same orientation. Bones that share a name share one
       /// entry, and the later bone wins. The string is kept in josnBone and sent through the
       /// bridge.
       /// </summary>
       public void CreatBonesJsonStr()
       {
           // When skin is not yet set, looks it up by the same name Start uses.
           if (skin == null)
           {
               skin = Global.FindChild<SkinnedMeshRenderer>(transform, "M3D" + MonoSingleton<HumanInfo>.Instance.sex + "_LOD0");

           }
           JsonData jsonBone = new JsonData();
           jsonBone["bones"] = new JsonData();
           for (int i = 0; i < skin.bones.Length; i++)
           {
               jsonBone["bones"][skin.bones[i].name] = new JsonData();
               jsonBone["bones"][skin.bones[i].name]["Position"] = new JsonData();
               jsonBone["bones"][skin.bones[i].name]["Position"]["x"] = skin.bones[i].transform.localPosition.x;
               jsonBone["bones"][skin.bones[i].name]["Position"]["y"] = skin.bones[i].transform.localPosition.y;
               jsonBone["bones"][skin.bones[i].name]["Position"]["z"] = skin.bones[i].transform.localPosition.z;
               jsonBone["bones"][skin.bones[i].name]["Rotaion"] = new JsonData();
               jsonBone["bones"][skin.bones[i].name]["Rotaion"]["x"] = skin.bones[i].transform.localRotation.eulerAngles.x;
               jsonBone["bones"][skin.bones[i].name]["Rotaion"]["y"] = skin.bones[i].transform.localRotation.eulerAngles.y;
               jsonBone["bones"][skin.bones[i].name]["Rotaion"]["z"] = skin.bones[i].transform.localRotation.eulerAngles.z;
               jsonBone["bones"][skin.bones[i].name]["Scale"] = new JsonData();
               jsonBone["bones"][skin.bones[i].name]["Scale"]["x"] = skin.bones[i].transform.localScale.x;
               jsonBone["bones"][skin.bones[i].name]["Scale"]["y"] = skin.bones[i].transform.localScale.y;
               jsonBone["bones"][skin.bones[i].name]["Scale"]["z"] = skin.bones[i].transform.localScale.z;
           }

           josnBone = jsonBone.ToJson();
           MonoSingleton<AndroidLibraryBridge>.Instance.SendBonesJson(josnBone);
       }

       #endregion
   }
