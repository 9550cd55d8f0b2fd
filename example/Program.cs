/*
 * Prints one sample of each identifier the generator builds, a wrapped sentence, a view model's
 * state after its action runs, and the SHA-256 and SHA-512 digests of "abc".
 */
using System;
using DalsaVan.Models;

Console.WriteLine("CCMS complaint: " + GenericUtility.GenerateCcmsComplaintId());
Console.WriteLine("CCMS enquiry:   " + GenericUtility.GenerateCcmsEnquiryId());
// Unlike the other generators, the ITSR id is made through an instance of GenericUtility.
Console.WriteLine("ITSR schedule:  " + new GenericUtility().GenerateItsrId());
Console.WriteLine("Adahi batch:    " + GenericUtility.GenerateAdahiBatch());
Console.WriteLine("Adahi invoice:  " + GenericUtility.GenerateAdahiInvoiceNumber("12"));
Console.WriteLine("SID:            " + GenericUtility.GenerateSidv2("42"));
Console.Write("Wrapped text:" + Environment.NewLine + GenericUtility.stringSplitter(
    "The caravan left the oasis at dawn with dates, sheep and water for a long road to the market"));
// The page, row count and user printed below are read after PerformAction, so they show whatever
// state it leaves.
var model = new CommonViewModel();
model.PerformAction();
Console.WriteLine("View model:     page " + model.CurrentPageIndex + ", " + model.maxRows + " rows, user " + model.CurUser);
Console.WriteLine("SHA-256:        " + SHA.GenerateSHA256String("abc"));
Console.WriteLine("SHA-512:        " + SHA.GenerateSHA512String("abc"));
