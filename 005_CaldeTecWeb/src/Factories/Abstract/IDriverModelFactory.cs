/*
 * Prepares a driver user model through one method that takes the model and returns nothing.
 */
using CaldeTec.Web.Models.UserManagement;

namespace CaldeTec.Web.Factories.Abstract
{
    public interface IDriverModelFactory
    {
        void PrepareDriverModel(DriverUserModel model);
    }
}
