using Xunit;

namespace EB.Tests
{
    /// <summary>Test results: my answered questionnaires and the result page that leads on to booking.</summary>
    public class TestResultTests
    {
        [Fact]
        public async Task MyTestsListScoresAndResultLeadsToBooking()
        {
            var s = new EquipmentUserTests.Setup();
            var other = new EquipmentUserTests.Setup();
            Guid paper = Guid.NewGuid(), mine = Guid.NewGuid(), second = Guid.NewGuid(), foreign = Guid.NewGuid();
            Db.Exec($"INSERT INTO PT_ProjectQuestionnaire (pq_id,pq_eid,pq_number,pq_cancel,pq_name,pq_description,pq_cdate,pq_udate) VALUES ('{paper}','{s.Eq2}',10,0,'安全考试{s.Tag}','',GETDATE(),GETDATE())");
            foreach (var (id, user, correct, error) in new[] { (mine, s.User, 9, 1), (second, s.User, 7, 3), (foreign, other.User, 2, 8) })
            {
                Db.Exec($"INSERT INTO PT_AnswerQuestionnaire (aq_id,aq_uid,aq_pqid,aq_answerStart,aq_answerEnd,aq_correct,aq_error,aq_cdate,aq_udate) VALUES ('{id}','{user}','{paper}','2031-01-01 09:00','2031-01-01 09:30',{correct},{error},GETDATE(),GETDATE())");
            }
            var site = await s.SignIn();

            var list = await site.Get("user/MyTestAnswer.aspx");
            Assert.Contains("安全考试" + s.Tag, list.Body);
            Assert.Contains("AnswerComplete.aspx?id=" + mine, list.Body);
            Assert.Contains("AnswerComplete.aspx?id=" + second, list.Body);
            Assert.DoesNotContain(foreign.ToString(), list.Body);

            foreach (var url in new[] { "user/AnswerComplete.aspx?id=", "weixin/AnswerComplete.aspx?id=" })
            {
                var result = await site.Get(url + mine);
                Assert.Contains("答对：9 题，答错：1 题", result.Body);
                Assert.Contains("CreateBooking.aspx?be=" + s.Eq2, result.Body);
            }
            var booking = await site.Get("user/CreateBooking.aspx?be=" + s.Eq2);
            Assert.Contains("离心机" + s.Tag, booking.Body);
        }
    }
}
