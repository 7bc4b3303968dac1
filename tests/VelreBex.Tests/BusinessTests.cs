using System.Collections;
using System.Data.SqlClient;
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
        [Fact]
        public void AdminsAreAddedFoundByNameSwitchedAndDeleted()
        {
            D_Admin op = new D_Admin();
            string name = "admin" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Equal(1, op.Insert(new D_AdminEntity { UserName = name, UserPwd = "pwd", UserPower = false, LastIp = "127.0.0.1" }));
            D_AdminEntity admin = op.GetD_AdminEntity(name);
            Assert.Equal("pwd", admin.UserPwd);
            Assert.False(admin.UserPower);
            Assert.Equal("", admin.TempPwd);
            Assert.Equal(1, op.UpdatePower(admin.Id));
            Assert.True(op.GetD_AdminEntity(admin.Id).UserPower);
            Assert.Equal(1, op.UpdateTempPwd(new D_AdminEntity { Id = admin.Id, TempPwd = "token" }));
            Assert.Equal("token", op.GetD_AdminEntity(admin.Id).TempPwd);
            Assert.Null(op.GetD_AdminEntity("nobody"));
            Assert.Equal(1, op.Del(admin.Id));
            Assert.Null(op.GetD_AdminEntity(admin.Id));
        }
    }
}
