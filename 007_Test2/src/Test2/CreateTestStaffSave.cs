/*
 * Builds sample staff documents that carry a surname chosen by the caller. The documents come
 * either from the inline XML template or from demostaff.json in the working directory.
 */
using System;
using System.IO;

namespace Test2
{
  public class CreateTestStaffSave
  {
    static string Template =
@"
<ArrayOfEmployees>
  <Employees>
    <Employee>
      <Title>Mr</Title>
      <LegalForename>John</LegalForename>
      <Forename>John</Forename>
      <LegalSurname>Sample</LegalSurname>
      <Surname>{0}</Surname>
      <NINumber>QQ123456C</NINumber>
      <DOA>1987-09-01T00:00:00</DOA>
      <LAStartDate>1985-09-01T00:00:00</LAStartDate>
      <DOB>1958-02-24T00:00:00</DOB>
      <TeacherNumber>1234567</TeacherNumber>
      <Gender>Male</Gender>
      <DOL/>
      <TeachingStaff>Yes</TeachingStaff>
      <TeacherCategory>Qualified Teacher</TeacherCategory>
    </Employee>
  </Employees>
</ArrayOfEmployees>
";

    /// <summary>
    /// String.Format puts testValue in place of {0}, the template's only brace pair. For example,
    /// GetValue("T1") gives an employee whose Surname is T1.
    /// </summary>
    public static string GetValue(string testValue)
    {
      return String.Format(Template, testValue);
    }

    public static string GetJsonValue(string testValue)
    {
      string Location = Path.Combine(Environment.CurrentDirectory, "demostaff.json");
      string Doc = "";
      using (StreamReader inf = new StreamReader(Location))
      {
        Doc = inf.ReadToEnd();
      }
      // Plain Replace rather than Format, so other braces in the JSON are left alone and every
      // "{0}" in it is replaced.
      return Doc.Replace("{0}", testValue);
    }
  }
}
