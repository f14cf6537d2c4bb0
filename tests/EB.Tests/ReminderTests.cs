using Xunit;

namespace EB.Tests
{
    /// <summary>Global.asax's timer sends today's meeting reminders once a day (SMS through the Yunpian stand-in's outbox).</summary>
    public class ReminderTests
    {
        /// <summary>web.config's yunpianOutbox.</summary>
        static readonly string Outbox = Environment.GetEnvironmentVariable("EB_SMS_OUTBOX") ?? "/tmp/eb-sms-outbox.txt";

        static readonly DateTime Now = DateTime.Now;

        static int Sent(string phone)
        {
            if (!File.Exists(Outbox))
            {
                return 0;
            }
            using var reader = new StreamReader(new FileStream(Outbox, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
            return reader.ReadToEnd().Split('\n').Count(line => line.Contains("\t" + phone + "\t"));
        }

        static Guid Employee(string name, string phone)
        {
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Employee(ee_id,ee_name,ee_job,ee_phone,ee_email,ee_user,ee_pass,ee_note,ee_initials,ee_notAllowLogin,ee_bespeak,ee_role,ee_cdate,ee_udate) " +
                "VALUES(@id,@n,'',@p,@e,@u,'x','','',0,0,0,@d,@d)",
                ("@id", id), ("@n", name), ("@p", phone), ("@e", phone + "@localhost"), ("@u", "rem" + id.ToString("N")), ("@d", Now));
            return id;
        }

        /// <summary>A meeting in the room today at 23:00, booked by booker, with the participants.</summary>
        static void Meeting(Guid room, Guid booker, string name, params Guid[] participants)
        {
            var id = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Meeting(m_id,m_MeetingName,m_initials,m_rid,m_buid,m_startDate,m_endDate,m_note,m_cdate,m_udate) VALUES(@id,@n,'',@r,@b,@s,@e,'',@d,@d)",
                ("@id", id), ("@n", name), ("@r", room), ("@b", booker), ("@s", Now.Date.AddHours(23)), ("@e", Now.Date.AddHours(23.5)), ("@d", Now));
            foreach (var p in participants)
            {
                Db.Exec("INSERT INTO SOLLAZO_Meeting_Employee(me_id,me_mid,me_eid,me_cdate,me_udate) VALUES(@id,@m,@e,@d,@d)",
                    ("@id", Guid.NewGuid()), ("@m", id), ("@e", p), ("@d", Now));
            }
        }

        /// <summary>Sets the date the reminders were last sent (c_id 5); today while the rows go in, so that no tick sends half a meeting.</summary>
        static void LastSent(DateTime date) => Db.Exec("UPDATE SOLLAZO_Config SET c_value=@v WHERE c_id=5", ("@v", date.ToString("yyyy-MM-dd")));

        [Fact]
        public async Task TimerSendsTodaysRemindersOnceADay()
        {
            Assert.Equal(System.Net.HttpStatusCode.OK, (await new Site().Get("AppStart.aspx")).Status);
            LastSent(Now);
            Guid dept = Guid.NewGuid(), room = Guid.NewGuid();
            Db.Exec("INSERT INTO SOLLAZO_Department(d_id,d_name,d_initials,d_note,d_cdate,d_udate) VALUES(@id,'提醒部','txb','',@d,@d)", ("@id", dept), ("@d", Now));
            Db.Exec("INSERT INTO SOLLAZO_Room(r_id,r_did,r_name,r_size,r_maxNumber,r_position,r_note,r_disable,r_bespeak,r_cdate,r_udate) VALUES(@id,@dp,'三号会议室',20,10,'','',0,0,@d,@d)",
                ("@id", room), ("@dp", dept), ("@d", Now));
            var phones = Enumerable.Range(0, 3).Select(i => "137" + Random.Shared.Next(0, 100000000).ToString("D8")).ToArray();
            Guid booker = Employee("王经理", "13000000000"), p1 = Employee("张三", phones[0]), p2 = Employee("李四", phones[1]), p3 = Employee("赵五", phones[2]);
            Meeting(room, booker, "周例会", p1, p2);
            LastSent(Now.AddDays(-3));

            // Interval is 1 minute in web.config: the reminders are out, and the date stored after them, within two ticks.
            DateTime Stored() => Convert.ToDateTime(Db.Scalar("SELECT c_value FROM SOLLAZO_Config WHERE c_id=5")).Date;
            for (int i = 0; i < 130 && (Sent(phones[0]) == 0 || Sent(phones[1]) == 0 || Stored() != DateTime.Today); i++)
            {
                await Task.Delay(1000);
            }
            Assert.Equal(1, Sent(phones[0]));
            Assert.Equal(1, Sent(phones[1]));
            Assert.Equal(DateTime.Today, Stored());

            // Sent today already: a meeting added now is not reminded, nor the first one again, on the next tick.
            Meeting(room, booker, "临时会", p3);
            await Task.Delay(75000);
            Assert.Equal(0, Sent(phones[2]));
            Assert.Equal(1, Sent(phones[0]));
        }
    }
}
