/*
 * Lists gender values, with Unknown as the default value zero.
 */
namespace GenieSDK.DataStructures
{
        public enum EGender
        {
            Unknown,
            Male,
            Female
        }
}
