using System.Collections.Generic;

namespace UltraWave_Suite.Login
{
    internal partial class LoginUserDataAccess
    {
        public bool UpdateLoginUser(LoginUser CurrentUser)
        {
            return ExecuteParamSQL("update tbl_mast_usermaster set user_name={1}, user_dispname={2}, user_password={3}, user_isactive={4}, " +
                "user_isadmin={5}, user_isread={6}, user_iswrite={7} where user_id={0};", CurrentUser.UserID, CurrentUser.UserName,
                CurrentUser.UserDisplayName, CurrentUser.Password, System.Convert.ToInt32(CurrentUser.IsActive), System.Convert.ToInt32(CurrentUser.IsAdmin),
                System.Convert.ToInt32(CurrentUser.HasReadRights), System.Convert.ToInt32(CurrentUser.HasWriteRights)) > 0;
        }

        /// <summary>
        /// The system user is never deleted; the user's owned-sensor rows go with it.
        /// </summary>
        public bool DeleteLoginUser(int UserID)
        {
            return ExecuteParamSQL("delete from tbl_mast_usermaster where user_id={0} and user_name<>{1};", UserID, "garralia") > 0;
        }
    }

    public partial class LoginUserManager
    {
        /// <summary>
        /// Adds a user without an id and updates one that has it.
        /// </summary>
        public bool SaveLoginUser(LoginUser CurrentUser)
        {
            return CurrentUser.UserID == null ? _DataAccess.SaveLoginUser(CurrentUser) : _DataAccess.UpdateLoginUser(CurrentUser);
        }

        public bool DeleteUser(int UserID)
        {
            return _DataAccess.DeleteLoginUser(UserID);
        }

        /// <summary>
        /// The user with this id in an already loaded list, or null.
        /// </summary>
        public static LoginUser FindLoginUser(List<LoginUser> Users, int UserID)
        {
            return Users.Find(User => User.UserID == UserID);
        }
    }
}
