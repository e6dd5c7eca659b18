/*
 * Two success outcomes of creating a new company file, valued 0 and 1.
 */
namespace VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService
{
    public enum NewCompanyFileReturnStatus
    {
        CreateSuccess,
        CreateSuccessWithSchedules
    }
}
