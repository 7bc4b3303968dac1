/*
 * Runs the Operation classes directly against the database, with no web pages involved. One theory
 * drives ten record kinds through the same calls by reflection, matching class and method names
 * built from the kind. The other tests cover calls that only one kind has: admin power and token,
 * message state, categories and property rows that name their own table, and the single settings
 * row.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Reflection;
using VelreBex.Pagination;
using VelreBex.WebGame.Entity;
using VelreBex.WebGame.Operation;
using Xunit;

namespace VelreBex.Tests
{
    /// <summary>
    /// The business layer as the site joins it: Operation, DataAccess, the WebDAL assembly,
    /// SqlHelper and the SQL Server stand-in.
    /// </summary>
    public class BusinessTests
    {
        /// <summary>
        /// Picks the overload whose parameter types exactly match the runtime types of args, so a
        /// Condition and a Pagination reach different Get…List overloads, and an int and a string
        /// reach different Del overloads. A null argument fails in GetType before any call is made.
        /// </summary>
        static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, Array.ConvertAll(args, a => a.GetType())).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets assertions see the exception the operation
                // threw, not the reflection wrapper.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Every kind of record with the same calls: insert, list by Condition with TopNum and
        /// Conditions, read back, update, paged list with its totals, delete, delete a list.
        /// </summary>
        [Theory]
        [InlineData("D_Admin", "UserName", "LastIp")]
        [InlineData("D_Ads", "Titles", "PicUrl")]
        [InlineData("D_Downs", "Titles", "FileUrl")]
        [InlineData("D_Formula", "Formulary", "GoodsTen")]
        [InlineData("D_Links", "LinkName", "LinkUrl")]
        [InlineData("D_Message", "ByName", "Revert")]
        [InlineData("D_Musci", "Title", "Singer")]
        [InlineData("D_News", "NewsTitle", "Content")]
        [InlineData("D_Pictures", "Title", "PicUrl")]
        [InlineData("D_Service", "Titles", "Msn")]
        public void EachKindOfRecordGoesThroughEveryCall(string kind, string field, string updated)
        {
            // The Operation class and its Entity class are loaded from their assemblies by the
            // names built from kind. A kind with no matching type makes Type.GetType return null.
            object op = Activator.CreateInstance(Type.GetType("VelreBex.WebGame.Operation." + kind + ", VelreBex.WebGame.Operation"));
            Type entityType = Type.GetType("VelreBex.WebGame.Entity." + kind + "Entity, VelreBex.WebGame.Entity");
            string marker = Site.Marker();
            for (int i = 1; i <= 3; i++)
            {
                object entity = Activator.CreateInstance(entityType);
                entityType.GetProperty(field).SetValue(entity, marker + i);
                // Insert returns the affected row count, which is 1 for each of the three marker
                // rows.
                Assert.Equal(1, Call(op, "Insert", entity));
            }

            // TopNum and Conditions are SQL fragments with leading spaces, which suggests they are
            // spliced straight into the query. The Like pattern matches the three marker rows.
            Condition condition = new Condition { TopNum = " Top 2", Conditions = " And " + field + " Like '" + marker + "%'" };
            IList top = (IList)Call(op, "Get" + kind + "List", condition);
            Assert.Equal(2, top.Count);
            int id = (int)entityType.GetProperty("Id").GetValue(top[0]);

            object read = Call(op, "Get" + kind + "Entity", id);
            Assert.Equal(marker + 3, entityType.GetProperty(field).GetValue(read));
            entityType.GetProperty(updated).SetValue(read, "changed");
            Assert.Equal(1, Call(op, "Update", read));
            Assert.Equal("changed", entityType.GetProperty(updated).GetValue(Call(op, "Get" + kind + "Entity", id)));

            // With 3 matching rows and PageSize 2, page 2 holds a single row, marker+1.
            // RecordCount is 3 and PageCount is 2, since 3 divided by 2 rounds up to 2.
            Pagination.Pagination page = new Pagination.Pagination { Condition = condition.Conditions, PageSize = 2, CurrPage = 2 };
            IList second = (IList)Call(op, "Get" + kind + "List", page);
            Assert.Single(second);
            // RecordCount and PageCount report on the paged list fetched just before, so they must
            // be called after it.
            Assert.Equal(3, Call(op, "RecordCount"));
            Assert.Equal(2, Call(op, "PageCount"));
            Assert.Equal(marker + 1, entityType.GetProperty(field).GetValue(second[0]));

            Assert.Equal(1, Call(op, "Del", id));
            int first = (int)entityType.GetProperty("Id").GetValue(second[0]);
            // In the string Del, the leading and trailing 0 match no row, and id-1 is taken to be
            // marker+2's Id, which relies on consecutive ids. The count of 2 covers marker+2 and
            // marker+1, since marker+3 is already gone.
            Assert.Equal(2, Call(op, "Del", "0," + (id - 1) + "," + first + ",0"));
            Assert.Empty((IList)Call(op, "Get" + kind + "List", condition));
        }

        [Fact]
        public void AdminIsFoundByNameAndItsPowerAndTokenSwitch()
        {
            D_Admin op = new D_Admin();
            string name = Site.Marker();
            op.Insert(new D_AdminEntity { UserName = name, UserPwd = "pwd", UserPower = false });
            D_AdminEntity admin = op.GetD_AdminEntity(name);
            Assert.Equal("pwd", admin.UserPwd);
            // A new admin reads back with TempPwd "" and LoginNum 0, even though neither was set.
            Assert.Equal("", admin.TempPwd);
            Assert.Equal(0, admin.LoginNum);
            Assert.Equal(1, op.UpdatePower(admin.Id));
            Assert.True(op.GetD_AdminEntity(admin.Id).UserPower);
            Assert.Equal(1, op.UpdatePower(admin.Id));
            Assert.False(op.GetD_AdminEntity(admin.Id).UserPower);
            Assert.Equal(1, op.UpdateTempPwd(new D_AdminEntity { Id = admin.Id, TempPwd = "token" }));
            Assert.Equal("token", op.GetD_AdminEntity(name).TempPwd);
            // An unknown name gives null rather than an exception, and Del(0) deletes nothing, so
            // it returns 0.
            Assert.Null(op.GetD_AdminEntity(Site.Marker()));
            Assert.Equal(0, op.Del(0));
        }

        [Fact]
        public void MessageIsSwitchedReviewedAndAnswered()
        {
            D_Message op = new D_Message();
            string name = Site.Marker();
            op.Insert(new D_MessageEntity { ByName = name, Content = "hello" });
            D_MessageEntity message = (D_MessageEntity)op.GetD_MessageList(new Condition { Conditions = " And ByName='" + name + "'" })[0];
            Assert.False(message.State);
            Assert.True((DateTime.Now - message.CreateTime).TotalMinutes < 5);
            // State flips the flag on each call. UpdateState, by contrast, only sets it to true,
            // so calling it twice leaves it true.
            Assert.Equal(1, op.State(message.Id));
            Assert.True(op.GetD_MessageEntity(message.Id).State);
            Assert.Equal(1, op.State(message.Id));
            Assert.False(op.GetD_MessageEntity(message.Id).State);
            Assert.Equal(1, op.UpdateState(message.Id));
            Assert.Equal(1, op.UpdateState(message.Id));
            Assert.True(op.GetD_MessageEntity(message.Id).State);
            message.Revert = "reply";
            // Update with the reply must leave Content unchanged.
            Assert.Equal(1, op.Update(message));
            D_MessageEntity read = op.GetD_MessageEntity(message.Id);
            Assert.Equal("reply", read.Revert);
            Assert.Equal("hello", read.Content);
        }

        [Fact]
        public void CategoriesLiveInTheTableTheyNameAndRefuseATakenFileName()
        {
            D_Category op = new D_Category();
            string name = Site.Marker();
            Assert.Equal(1, op.Insert(new D_CategoryEntity { ClassName = name, State = true, ICO = "", FileName = name, TableName = "D_NewsGategory" }));
            // A FileName already taken in the same table is refused with 0. An empty FileName is
            // accepted, and the same FileName is accepted in another table.
            Assert.Equal(0, op.Insert(new D_CategoryEntity { ClassName = "again", State = true, ICO = "", FileName = name, TableName = "D_NewsGategory" }));
            Assert.Equal(1, op.Insert(new D_CategoryEntity { ClassName = name, State = false, ICO = "", FileName = "", TableName = "D_NewsGategory" }));
            Assert.Equal(1, op.Insert(new D_CategoryEntity { ClassName = name, State = true, ICO = "", FileName = name, TableName = "D_MapCategory" }));

            IList list = op.GetD_CategoryList(new Condition { TableName = "D_NewsGategory", TopNum = " Top 5", Conditions = " And ClassName='" + name + "'" });
            Assert.Equal(2, list.Count);
            // The later insert, with State false, comes first, because lists put newer rows first.
            D_CategoryEntity hidden = (D_CategoryEntity)list[0], shown = (D_CategoryEntity)list[1];
            Assert.False(hidden.State);
            Assert.Equal(name, op.GetD_CategoryEntity(shown.Id, "D_NewsGategory").FileName);

            hidden.TableName = "D_NewsGategory";
            hidden.FileName = name;
            // Update also refuses a FileName that another row in the table holds. A free name is
            // accepted.
            Assert.Equal(0, op.Update(hidden));
            hidden.FileName = name + "b";
            Assert.Equal(1, op.Update(hidden));
            Assert.Equal(name + "b", op.GetD_CategoryEntity(hidden.Id, "D_NewsGategory").FileName);

            // Even with CurrPage 0 the totals are filled in: 2 rows at PageSize 1 give 2 pages.
            op.GetD_CategoryList(new Pagination.Pagination { TableName = "D_NewsGategory", Condition = " And ClassName='" + name + "'", PageSize = 1, CurrPage = 0 });
            Assert.Equal(2, op.RecordCount());
            Assert.Equal(2, op.PageCount());
            Assert.Equal(1, op.Del(hidden.Id, "D_NewsGategory"));
            Assert.Equal(1, op.Del("0," + shown.Id + ",0", "D_NewsGategory"));
            // The table name goes into the SQL, so an unknown table surfaces as a SqlException.
            Assert.Throws<SqlException>(() => op.GetD_CategoryEntity(1, "D_NoSuchTable"));
        }

        [Fact]
        public void PropertyRowsLiveInTheTableTheyName()
        {
            D_property op = new D_property();
            string name = Site.Marker();
            foreach (string table in new[] { "D_Map", "D_Monster", "D_Blackart", "D_Property" })
                Assert.Equal(1, op.Insert(new D_propertyEntity { Property = name, Picture = "p.gif", Attributes = "a", ClassName = "c", ClassId = 42, TableName = table }));
            // This second D_Monster row has no Picture or ClassName, and under Top 1 it is the row
            // returned.
            Assert.Equal(1, op.Insert(new D_propertyEntity { Property = name + "2", Attributes = "b", ClassId = 42, TableName = "D_Monster" }));

            IList monsters = op.GetD_propertyList(new Condition { TableName = "D_Monster", TopNum = " Top 1", Conditions = " And ClassId=42 And Property Like '" + name + "%'" });
            D_propertyEntity row = (D_propertyEntity)Assert.Single(monsters);
            Assert.Equal(name + "2", row.Property);
            // State was never set and reads back as 0.
            Assert.Equal(0, row.State);

            row.Attributes = "changed";
            row.TableName = "D_Monster";
            Assert.Equal(1, op.Update(row));
            Assert.Equal("changed", op.GetD_propertyEntity(row.Id, "D_Monster").Attributes);

            op.GetD_propertyList(new Pagination.Pagination { TableName = "D_Monster", Condition = " And Property Like '" + name + "%'", PageSize = 10 });
            Assert.Equal(2, op.RecordCount());
            Assert.Equal(1, op.PageCount());
            // The string Del counts 2, because row.Id-1 is taken to be the first D_Monster row,
            // which relies on consecutive ids. The D_Map row is left untouched.
            Assert.Equal(2, op.Del("0," + row.Id + "," + (row.Id - 1) + ",0", "D_Monster"));
            Assert.Single(op.GetD_propertyList(new Condition { TableName = "D_Map", Conditions = " And Property='" + name + "'" }));
        }

        [Fact]
        public void SiteSettingsRowOneIsReadAndUpdated()
        {
            D_Configure op = new D_Configure();
            // Settings live in row 1, and row 2 reads back as null.
            D_ConfigureEntity settings = op.GetD_ConfigureEntity(1);
            string before = settings.WebSiteName;
            Assert.NotEqual("", before);
            settings.WebSiteName = "changed";
            settings.Visitors = 5;
            settings.CreateHtml = true;
            Assert.Equal(1, op.Update(settings));
            D_ConfigureEntity read = op.GetD_ConfigureEntity(1);
            Assert.Equal("changed", read.WebSiteName);
            Assert.Equal(5, read.Visitors);
            Assert.True(read.CreateHtml);
            settings.WebSiteName = before;
            // The original site name is written back so that other tests still see a non-empty
            // WebSiteName.
            op.Update(settings);
            Assert.Null(op.GetD_ConfigureEntity(2));
        }
    }
}
