/*
 * Sign-in data: SetSignList builds entries from a string, and SignInNumMax, the sign-in count,
 * picks today's entry. When AlterSignList gets code 0, it hands that entry to GameData, advances
 * the count and refreshes qiandaoScript and LobbyHUDControl.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

    public class SignData
    {
        public int type;
        public int id;
        public int num;
    }

    public class SignManage
    {
        private static SignManage instant;
        public int SignInNumMax;
        public int isSignIn;

        public List<SignData> signlist = new List<SignData>();

        public SignManage()
        {

        }

        public static SignManage Instant
        {
            get
            {
                if (instant == null)
                {
                    instant = new SignManage();
                }
                return instant;
            }
        }

        /// <summary>
        /// Expects comma-separated type:id:num triples. "1:1001:5,2:2002:10" gives two entries, the
        /// first with type 1, id 1001 and num 5. Any other shape makes int.Parse or indexing throw
        /// after the list was already cleared.
        /// </summary>
        public void SetSignList(string str)
        {
            signlist.Clear();
            string[] strlist = str.Split(',');

            for (int i = 0; i < strlist.Length; i++)
            {
                string[] ss = strlist[i].Split(':');
                SignData sd = new SignData();
                sd.type = int.Parse(ss[0]);
                sd.id = int.Parse(ss[1]);
                sd.num = int.Parse(ss[2]);
                signlist.Add(sd);
            }
        }

        /// <summary>
        /// The sign-in count is used as the index, so after one sign-in the second entry is
        /// today's. The count must stay below the list size.
        /// </summary>
        public SignData getTodayData()
        {
            return signlist[SignInNumMax];
        }

        public void AlterSignList(int code)
        {
            if (code == 0) {
                isSignIn = 1;
                SignData nowsigndata = getTodayData();
                GameData.setJiangli(nowsigndata.type, nowsigndata.id, nowsigndata.num);
                // Each field is wrapped in a one-element array because openJianglikuang takes
                // arrays.
                int[] t = {nowsigndata.type};
                int[] i = { nowsigndata.id };
                int[] n = { nowsigndata.num };
                GameData.Instance.openJianglikuang(t,i,n);
                SignInNumMax++;
                qiandaoScript.Instance.updata();
                LobbyHUDControl.Instance.setHongdian(1, false);
			}
			else {
            }
        }

    }
