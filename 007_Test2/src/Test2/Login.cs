/*
 * Obtains the SAM bearer token into the static Bearer, which every later SAM call uses. DoTest is
 * replaced because there is no SIMS step.
 */
using System;
using CommonCore2;

namespace Test2
{
  public class Login: TestBase
  {
    public Login()
    {
      TestName = "SAM Login Test";
    }

    public override bool DoTest()
    {
      bool Result = false;
      try
      {
        // A null return, rather than an exception, signals failure; WebCalls.ErrorMessage then
        // holds the reason.
        Bearer = AlbeDex.WebCalls.BearerToken();
        if (Bearer == null)
        {
          ErrorFactory.Add(AlbeDex.WebCalls.ErrorMessage);
          // Only an error containing invalid_username_or_password gets the credentials hint; any
          // other error gets a generic note.
          if(AlbeDex.WebCalls.ErrorMessage.Contains("invalid_username_or_password"))
            ErrorFactory.Add("The Login to SAM failed.  This could be because the username for SAM or password are entered incorrectly. If this is thought not to be the case then you will need to contact the Northbrook help desk and request help to reset your credentials.");
          else
            ErrorFactory.Add("This is not the default user name/password incorrect error");
          Result = false;
        }
        else
        {
          SuccessFactory.Add("Got Bearer Token");
          Result = true;
        }
      }
      catch (Exception e)
      {
        ErrorFactory.Add(e.ToString());
      }

      return Result;
    }
  }
}
