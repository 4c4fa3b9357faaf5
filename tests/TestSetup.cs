using Xunit;

// WinForms controls, message-box hooks and the server connection are process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
